using System;
using System.Linq;
using System.Windows.Forms;
using IkModel;
using Xunit;

namespace ElnoRa.Tests
{
    public class WindowsTests
    {
        [Theory]
        [InlineData(IkItemType.Ids.Docx, typeof(frmDoc))]
        [InlineData(IkItemType.Ids.Pdf, typeof(frmPdf))]
        [InlineData(IkItemType.Ids.Rtf, typeof(frmRtf))]
        [InlineData(IkItemType.Ids.Txt, typeof(frmRtf))]
        [InlineData(IkItemType.Ids.Mht, typeof(frmRtf))]
        public void CreateObj_picks_the_window_by_item_type(IkItemType.Ids type, Type window)
        {
            using (frmFileBase frm = frmFileBase.CreateObj(type))
                Assert.IsType(window, frm);
        }

        [Theory]
        [InlineData("secret", DialogResult.OK)]
        [InlineData("Secret", DialogResult.None)]
        public void ConfirmPsw_accepts_only_the_project_password(string typed, DialogResult result)
        {
            IkProject project = new IkProject();
            project.Option.Psw = "secret";
            using (frmConfirmPsw frm = new frmConfirmPsw())
            using (Timer closeMessage = new Timer { Interval = 100 })
            {
                frm.Init(project);
                frm.Controls.Find("txtPsw", true)[0].Text = typed;
                // A wrong password shows a message box; the timer closes it from within its loop.
                closeMessage.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                        if (open != frm)
                            open.Close();
                };
                closeMessage.Start();
                ((IButtonControl)frm.Controls.Find("btnOK", true)[0]).PerformClick();
                Assert.Equal(result, frm.DialogResult);
            }
        }
    }
}
