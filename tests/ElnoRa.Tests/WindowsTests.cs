/*
 * Checks two window behaviours with xUnit. frmFileBase.CreateObj must return the expected window
 * class for each item type, and frmConfirmPsw must end with DialogResult OK only when the typed
 * text matches the project password exactly, case included. The password test runs its form on a
 * separate STA thread and reads the result only after that thread has finished.
 */
using System;
using System.Linq;
using System.Threading;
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
            // The using disposes each created window after the type check, and several item types
            // share frmRtf.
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
            // Abort is a value neither case expects, so a run in which the thread never assigns it
            // fails.
            DialogResult got = DialogResult.Abort;
            // A thread of its own, as a program's UI thread: a wrong password shows a message box,
            // which the timer closes from within the box's own loop.
            Thread ui = new Thread(() =>
            {
                using (frmConfirmPsw frm = new frmConfirmPsw())
                using (System.Windows.Forms.Timer closeMessage = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    frm.Init(project);
                    frm.Show();
                    frm.Controls.Find("txtPsw", true)[0].Text = typed;
                    closeMessage.Tick += (s, e) =>
                    {
                        // ToList copies the open forms first, since closing one changes the
                        // collection being walked.
                        foreach (var open in Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList())
                            if (open != frm)
                                open.Close();
                    };
                    closeMessage.Start();
                    ((IButtonControl)frm.Controls.Find("btnOK", true)[0]).PerformClick();
                    got = frm.DialogResult;
                }
            });
            // Windows Forms controls need a single-threaded apartment.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ui.Join();
            Assert.Equal(result, got);
        }
    }
}
