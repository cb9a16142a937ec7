/*
 * Holds trial-lock state as plain strings: the kind of limit (days or use count), the count and
 * day limits, the activation date and the last-use date. The properties get and set with no
 * checks.
 */
using System;
using System.Xml.Serialization;

namespace LanleTro
{
    public sealed class EMLockInfo
    {
        #region 变量定义

        //类型: 天数或次数
        private string type;
        //次数
        private string times;
        //天数
        private string days;
        //开通日期
        private string activeDate;
        //上次使用日期
        private string lastDate;

        #endregion 变量定义

        #region Property Definition

        /// <summary>
        /// 类型
        /// </summary>
        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// 次数使用
        /// </summary>
        public string Times
        {
            get { return times; }
            set { times = value; }
        }

        /// <summary>
        /// 以天数计算试用期
        /// </summary>
        public string Days
        {
            get { return days; }
            set { days = value; }
        }

        /// <summary>
        /// 开通日期
        /// </summary>
        public string ActiveDate
        {
            get { return activeDate; }
            set { activeDate = value; }
        }

        /// <summary>
        /// 上次使用日期
        /// </summary>
        public string LastDate
        {
            get { return lastDate; }
            set { lastDate = value; }
        }
        #endregion Property Definition

        /// <summary>
        /// 构造函数
        /// </summary>
        public EMLockInfo()
        {
            // New locks default to a day-based limit with zero days and zero uses and no
            // activation date. LastDate starts as the literal "neveruse" rather than a date, so
            // code reading it as a date has to allow for that text.
            Type = "Day";
            Times = "0";
            Days = "0";
            ActiveDate = "";
            LastDate = "neveruse";
        }
    }
}
