/*
 * Converts item types between Ids values and text: the type name written to settings XML, a file
 * suffix, or a display name. It also gives fixed lists of type names and tells whether a type is
 * stored as text or as binary data. Several Ids members are other names for earlier values, so
 * ToString on a value may give any of its names; TxtToId accepts all of them, and IdToTxt returns
 * the declared one.
 */
using System;
using System.Collections.Generic;

namespace IkModel
{
    public class IkItemType
    {
        /// <summary>
        /// Matching ignores case. For example, "DOC" gives Docx, and "Folder" reaches Enum.TryParse
        /// and gives Fold. A null or unknown name falls through to Invalid. Enum.TryParse also
        /// accepts a numeric string, so "3" gives Rtf.
        /// </summary>
        public static IkItemType.Ids TxtToId(string name)
        {
            if (String.Compare(name, "txt", true) == 0)
            {
                return IkItemType.Ids.Txt;
            }

            if (String.Compare(name, "pdf", true) == 0)
            {
                return IkItemType.Ids.Pdf;
            }

            if (String.Compare(name, "rtf", true) == 0)
            {
                return IkItemType.Ids.Rtf;
            }

            if (String.Compare(name, "docx", true) == 0)
            {
                return IkItemType.Ids.Docx;
            }

            if (String.Compare(name, "doc", true) == 0)
            {
                return IkItemType.Ids.Docx;
            }

            if (String.Compare(name, "fold", true) == 0)
            {
                return IkItemType.Ids.Fold;
            }

            if (String.Compare(name, nameof(IkItemType.Ids.Mht), true) == 0)
            {
                return IkItemType.Ids.Mht;
            }

            // Type attributes are written with ToString, which may give any name a value carries
            // (Folder for Fold, KbHtmlDoc for Mht), so every name of Ids is read back too.
            IkItemType.Ids id;
            if (Enum.TryParse(name, true, out id))
            {
                return id;
            }

            return IkItemType.Ids.Invalid;
        }

        /// <summary>
        /// Leading and trailing dots are trimmed, so ".pdf" gives Pdf, and a null name throws at
        /// Trim. Fold and the later values have no suffix and give Invalid, as does any unknown
        /// suffix.
        /// </summary>
        public static IkItemType.Ids SuffixToId(string name)
        {
            name = name.Trim('.');

            if (String.Compare(name, nameof(IkItemType.Ids.Txt), true) == 0)
            {
                return IkItemType.Ids.Txt;
            }

            if (String.Compare(name, nameof(IkItemType.Ids.Pdf), true) == 0)
            {
                return IkItemType.Ids.Pdf;
            }

            if (String.Compare(name, nameof(IkItemType.Ids.Docx), true) == 0)
            {
                return IkItemType.Ids.Docx;
            }

            if (String.Compare(name, "doc", true) == 0)
            {
                return IkItemType.Ids.Docx;
            }

            if (String.Compare(name, nameof(IkItemType.Ids.Rtf), true) == 0)
            {
                return IkItemType.Ids.Rtf;
            }

            if (String.Compare(name, nameof(IkItemType.Ids.Mht), true) == 0)
            {
                return IkItemType.Ids.Mht;
            }

            return IkItemType.Ids.Invalid;
        }


        /// <summary>
        /// This is the inverse of SuffixToId for the five file types, with Docx always giving
        /// "docx" even though "doc" maps to it. Fold, Invalid and every other value give an empty
        /// string.
        /// </summary>
        public static string IdToSuffix(IkItemType.Ids id)
        {
            if (id == IkItemType.Ids.Txt)
            {
                return "txt";
            }

            if (id == IkItemType.Ids.Pdf)
            {
                return "pdf";
            }

            if (id == IkItemType.Ids.Docx)
            {
                return "docx";
            }

            if (id == IkItemType.Ids.Rtf)
            {
                return "rtf";
            }

            if (id == IkItemType.Ids.Mht)
            {
                return "mht";
            }

            return "";
        }

        public static string IdToTxt(IkItemType.Ids id)
        {
            // The declared names of the first values, as ToString may give another name of one.
            string[] names = { nameof(Ids.Txt), nameof(Ids.Pdf), nameof(Ids.Docx), nameof(Ids.Rtf), nameof(Ids.Mht), nameof(Ids.Fold), nameof(Ids.Invalid) };
            // For example, Folder has the value of Fold, 5, so it gives "Fold"; Code, at 7, is
            // past the array and gives its ToString.
            return (int)id < names.Length ? names[(int)id] : id.ToString();
        }

        /// <summary>
        /// Names are returned in alphabetical order, and a new list is built on each call, so a
        /// caller may change it.
        /// </summary>
        public static List<String> GetNameList()
        {
            List<String> lst = new List<string>();

            lst.Add(nameof(IkItemType.Ids.Fold));
            lst.Add(nameof(IkItemType.Ids.Mht));
            lst.Add(nameof(IkItemType.Ids.Pdf));
            lst.Add(nameof(IkItemType.Ids.Rtf));
            lst.Add(nameof(IkItemType.Ids.Txt));

            return lst;
        }

        public static List<String> GetAddableList()
        {
            List<String> lst = new List<string>();

            lst.Add(nameof(IkItemType.Ids.Rtf));

            return lst;
        }

        public static List<String> GetImportableList()
        {
            List<String> lst = new List<string>();

            lst.Add(nameof(IkItemType.Ids.Docx));
            lst.Add(nameof(IkItemType.Ids.Mht));
            lst.Add(nameof(IkItemType.Ids.Pdf));
            lst.Add(nameof(IkItemType.Ids.Rtf));
            lst.Add(nameof(IkItemType.Ids.Txt));

            return lst;
        }


        /// <summary>
        /// Mht counts as text here and as binary in IsBinaryData, so the two tests can both be true
        /// for one type.
        /// </summary>
        public static bool IsTextData(IkItemType.Ids type)
        {
            if (type == IkItemType.Ids.Txt || type == IkItemType.Ids.Rtf || type == IkItemType.Ids.Mht)
            {
                return true;
            }

            return false;
        }

        public static bool IsBinaryData(IkItemType.Ids type)
        {
            if (type == IkItemType.Ids.Pdf || type == IkItemType.Ids.Docx || type == IkItemType.Ids.Mht || type == IkItemType.Ids.Pdf)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Members with no explicit value count up from Txt at 0 to DiagNormal at 14. IdToTxt
        /// relies on the first seven keeping the order 0 to 6.
        /// </summary>
        public enum Ids
        {
            Txt,

            Pdf,

            Docx,

            Rtf,

            Mht,

            Fold,

            Invalid,

            Code,

            Document,

            KbBrwDoc,

            KbMdDoc,

            OpGenerate,

            AssistImport,

            OpConvert,

            DiagNormal,

            // Other names callers give declared members; ToString may return either name.
            Doc = Docx,

            Unknown = Invalid,

            Folder = Fold,

            KbPdfDoc = Pdf,

            KbHtmlDoc = Mht,
        }

    }
}
