using System.Drawing;
using System.Windows.Forms;
using ServiceTool.Data.Helper;

namespace ServiceTool.GUI_Forms
{
    /// <summary>The look of the dialogs written for the program, as SetCANAddress has it.</summary>
    internal static class DialogLook
    {
        /// <summary>Bold Arial on light grey, a fixed border, centred on the screen.</summary>
        public static void Apply(Form dialog)
        {
            dialog.Font = new Font("Arial", 9F, FontStyle.Bold);
            dialog.BackColor = Color.LightGray;
            dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
            dialog.MaximizeBox = dialog.MinimizeBox = dialog.ShowIcon = dialog.ShowInTaskbar = false;
            dialog.StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>The accepting button with its text and image, and the cancel button.</summary>
        public static void Buttons(Button accept, string acceptTextId, string acceptImage, Button cancel)
        {
            accept.Text = Localization.GetAppLocalString(acceptTextId);
            cancel.Text = Localization.GetAppLocalString("40");
            accept.ImageAlign = cancel.ImageAlign = ContentAlignment.TopLeft;
            accept.Image = Image.FromFile(HelperMethods.GetImageDirectory() + acceptImage);
            cancel.Image = Image.FromFile(HelperMethods.GetImageDirectory() + "Img.App.FrmDflt.Delete.png");
        }
    }
}
