namespace LanleTro
{
    /// <summary>
    /// Codes are strings, not numbers, so compare with string equality; success is EC_OK, "OK", not
    /// a numeric code.
    /// </summary>
    public class EmsEC
    {
        //==ErrCode 与 ErrMsg============//
        /* 10xx SB Library Error code    */
        /* 11xx SB Security Dog Error code */
        /* 12xx SB License solution Error code */
        /* 重大系统异常 */
        public const string EC1001 = "1001";//=EMS系统没初始化，未创建EMSecurity类对象，没有调用过Init(),未初始化权限服务组件属性
        public const string EC1006 = "1006";//= 授权验证产生异常Exception信息
        public const string EC1011 = "1011";//=找不到HID授权文件
        public const string EC1020 = "1020";//=XML产生异常
        public const string EC1021 = "1021";//=从XML读出的数据错误
        /// <summary>
        /// One code covers both an HID mismatch and data that does not match after decryption.
        /// </summary>
        public const string EC1031 = "1031";//=授权数据解密后HID与当前HID不同/加密数据不匹配
        public const string EC1032 = "1032";//=授权时间过期
        public const string EC1033 = "1033";//=授权时间无效（系统时间篡改、错误）
        /* 系统属性设置失败 */

        public const string EC1099 = "1099";//=系统属性设置失败
        /* 安全狗异常 */
        public const string EC1503 = "1503";//=没找到安全狗
        //==Err 与 ErrMsg END====================//
        public const string EC_OK = "OK";

    }
}
