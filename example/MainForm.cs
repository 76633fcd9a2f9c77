/*
 * Builds a demo window with two DropDownList controls, one a pick list of three entries and one a
 * read-only hot-key box, and writes their events to the console. InitializeComponent must run
 * first in the constructor, because the size fix and the Add calls use the lists it creates.
 */
using JalviLin.Helper;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JalviLin.Example
{
    //调用方的窗体: 一个下拉列表, 一个热键框
    public class MainForm : Form
    {
        private DropDownList speedList;
        private DropDownList hotKeyList;

        private void InitializeComponent()
        {
            this.speedList = new JalviLin.DropDownList();
            this.hotKeyList = new JalviLin.DropDownList();
            this.SuspendLayout();
            // 
            // speedList
            // 
            this.speedList.HotKeyBox = false;
            this.speedList.Location = new System.Drawing.Point(12, 12);
            this.speedList.Name = "speedList";
            this.speedList.TitltImage = System.Drawing.SystemIcons.Information.ToBitmap();
            this.speedList.ItemClick += new System.EventHandler(this.speedList_ItemClick);
            this.speedList.TextMouseEnter += new System.EventHandler(this.speedList_TextMouseEnter);
            this.speedList.TextMouseLeave += new System.EventHandler(this.speedList_TextMouseLeave);
            // 
            // hotKeyList
            // 
            this.hotKeyList.DropButtonVisable = false;
            this.hotKeyList.HotKeyBox = true;
            this.hotKeyList.HotKeyText = "按下热键";
            this.hotKeyList.Location = new System.Drawing.Point(12, 52);
            this.hotKeyList.Name = "hotKeyList";
            this.hotKeyList.HotKeyBoxKeyDown += new System.Windows.Forms.KeyEventHandler(this.hotKeyList_HotKeyBoxKeyDown);
            this.hotKeyList.HotKeyBoxKeyUp += new System.Windows.Forms.KeyEventHandler(this.hotKeyList_HotKeyBoxKeyUp);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(244, 240);
            this.Controls.Add(this.speedList);
            this.Controls.Add(this.hotKeyList);
            this.Name = "MainForm";
            this.ResumeLayout(false);
        }

        public MainForm()
        {
            InitializeComponent();
            foreach (DropDownList list in new[] { speedList, hotKeyList })
            {
                //Mono的默认字体大于设计时的6x12: 内部控件随之放大, MaximumSize却没有, 让控件跟上边框
                list.MaximumSize = list.Controls[0].Size;
                // Setting MaximumSize before Size keeps the new Size from being clamped to the
                // old, smaller maximum.
                list.Size = list.MaximumSize;
            }
            speedList.Add("间隔 100毫秒", "间隔", SystemIcons.Information.ToBitmap(), "正常");
            // The first argument becomes the item's tag and the fourth names the default tag. This
            // entry's tag equals "正常", so the list selects it as it is added, and
            // speedList_ItemClick runs here, before the form is shown.
            speedList.Add("正常", "正常", SystemIcons.Question.ToBitmap(), "正常");
            speedList.Add("时间延迟", "延迟", SystemIcons.Warning.ToBitmap(), "正常");
        }

        private void speedList_ItemClick(object sender, EventArgs e)
        {
            // The sender is the clicked menu item, and its Tag holds the first argument that was
            // passed to Add.
            string tag = ((ToolStripMenuItem)sender).Tag.ToString();
            this.Text = tag;
            string secret = DESEncrypt.Encrypt(tag);
            // Prints the tag, its ciphertext and the decrypted text, so a mismatch between the
            // first and last values shows at once.
            Console.WriteLine("{0} -> {1} -> {2}", tag, secret, DESEncrypt.Decrypt(secret));
        }

        private void speedList_TextMouseEnter(object sender, EventArgs e)
        {
            // speedAddRange is the step that left clicks on the label cycle through (1, 10, 100,
            // 1000, 10000).
            Console.WriteLine("增幅 {0}", speedList.speedAddRange);
        }

        private void speedList_TextMouseLeave(object sender, EventArgs e)
        {
            speedList.HideToolTip();
        }

        private void hotKeyList_HotKeyBoxKeyDown(object sender, KeyEventArgs e)
        {
            hotKeyList.HotKeyText = e.KeyCode.ToString();
        }

        private void hotKeyList_HotKeyBoxKeyUp(object sender, KeyEventArgs e)
        {
            Console.WriteLine("热键 {0}", hotKeyList.HotKeyText);
        }

        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
