/*
 * A prompt with four buttons. The caller sets Message and shows the form. Each button's handler
 * stores its choice in MessageResult and closes the form. After the form closes, the caller reads
 * MessageResult to see which of the four answers was picked.
 */
using System;
using System.Windows.Forms;

namespace AzureExplorer
{
    public partial class Extended_Message_Box : Form
    {
        private string _Message;
        /// <summary>
        /// Starts as Yes, the enum's zero value, and stays Yes if the form closes without one of
        /// the four handlers running.
        /// </summary>
        private MsgResult _MessageResult;

        public Extended_Message_Box()
        {
            InitializeComponent();
        }

        public string Message
        {
            // A null message reads back as an empty string, so the label never receives null.
            get { return _Message == null ? "" : _Message; }
            set { _Message = value; }
        }

        public MsgResult MessageResult
        {
            get { return _MessageResult; }
            set { _MessageResult = value; }
        }

        private void Extended_Message_Box_Load(object sender, EventArgs e)
        {
            // This runs once, at load. Message must therefore be set before the form is shown,
            // because later changes never reach the label. The caption becomes the product name,
            // replacing the designer's text.
            this.Text = Application.ProductName;
            lblMessage.Text = this.Message;
        }

        private void btnNoToAll_Click(object sender, EventArgs e)
        {
            this.MessageResult = MsgResult.NoToAll;
            this.Close();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            this.MessageResult = MsgResult.No;
            this.Close();
        }

        private void btnYesToAll_Click(object sender, EventArgs e)
        {
            this.MessageResult = MsgResult.YesToAll;
            this.Close();
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            this.MessageResult = MsgResult.Yes;
            this.Close();
        }

        public enum MsgResult : int
        {
            Yes = 0,
            YesToAll = 1,
            No = 2,
            NoToAll = 3
        }
    }
}
