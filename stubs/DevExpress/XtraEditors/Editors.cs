// Stand-in for DevExpress (not served by any registry): the simple editors, each a plain WinForms
// control, and the border and touch-mode enums that go with them.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.LookAndFeel
{
    public enum TouchUIMode { Default, True, False }

    public class UserLookAndFeel
    {
        public TouchUIMode TouchUIMode { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, Style3D }
}

namespace DevExpress.XtraEditors
{
    /// <summary>A single-line text box.</summary>
    public class TextEdit : TextBox
    {
        public TextEdit() { Properties = new TextEditProperties(this); }

        public TextEditProperties Properties { get; }
    }

    /// <summary>TextEdit.Properties: the settings the designer files give it.</summary>
    public class TextEditProperties : ISupportInitialize
    {
        private readonly TextBox owner;

        internal TextEditProperties(TextBox owner) { this.owner = owner; }

        public char PasswordChar
        {
            get { return owner.PasswordChar; }
            set { owner.PasswordChar = value; }
        }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A label that sizes itself to its text, as the DevExpress one does.</summary>
    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; }
    }

    public class SimpleButton : Button
    {
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }
}
