/*
 * A fixed 220×28 skinned drop-down control with a title image, a text label or a read-only hotkey
 * box, and a button that opens MenuList below the frame. Picking a menu item copies its Tag into
 * the label and raises ItemClick. IsShowList is set when the button opens the list and cleared in
 * MenuList_Closing, so leaving the label does not reset the frame image while the list is open.
 * When the label text names an interval or delay, the label gets a tooltip. That tooltip shows
 * either the speedAddRange step, which left clicks cycle, or the custom text stored by setModeTip
 * until reSetModeTip. HotKeyBox swaps the label for the hotkey box, whose key events are
 * forwarded.
 */
using CCWin.SkinClass;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JalviLin
{
    public class DropDownList : UserControl
    {
        private IContainer components;
        private CCWin.SkinControl.SkinPanel FramePanel;
        private CCWin.SkinControl.SkinButton Button;
        private CCWin.SkinControl.SkinPictureBox Img;
        private CCWin.SkinControl.SkinLabel LabelText;
        private CCWin.SkinControl.SkinContextMenuStrip MenuList;
        private ToolTip speedModeTip;
        private TextBox hotKeyInput;
        private bool isHotKey;

        /// <summary>
        /// Disposes the designer container, which owns speedModeTip because the tooltip was created
        /// with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Child controls sit at fixed pixel positions inside FramePanel. The size limits hold the
        /// control at 220×28, so the layout does not stretch.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.FramePanel = new CCWin.SkinControl.SkinPanel();
            this.hotKeyInput = new System.Windows.Forms.TextBox();
            this.Button = new CCWin.SkinControl.SkinButton();
            this.Img = new CCWin.SkinControl.SkinPictureBox();
            this.LabelText = new CCWin.SkinControl.SkinLabel();
            this.MenuList = new CCWin.SkinControl.SkinContextMenuStrip();
            this.speedModeTip = new System.Windows.Forms.ToolTip(this.components);
            this.FramePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Img)).BeginInit();
            this.SuspendLayout();
            // 
            // FramePanel
            // 
            this.FramePanel.BackColor = System.Drawing.Color.Transparent;
            this.FramePanel.BackgroundImage = global::JalviLin.Properties.Resources.frameBorderEffect_normalDraw;
            this.FramePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.FramePanel.Controls.Add(this.hotKeyInput);
            this.FramePanel.Controls.Add(this.Button);
            this.FramePanel.Controls.Add(this.Img);
            this.FramePanel.Controls.Add(this.LabelText);
            this.FramePanel.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.FramePanel.DownBack = global::JalviLin.Properties.Resources.frameBorderEffect_mouseDownDraw;
            this.FramePanel.Location = new System.Drawing.Point(0, 0);
            this.FramePanel.MouseBack = global::JalviLin.Properties.Resources.frameBorderEffect_mouseDownDraw;
            this.FramePanel.Name = "FramePanel";
            this.FramePanel.NormlBack = global::JalviLin.Properties.Resources.frameBorderEffect_normalDraw;
            this.FramePanel.Palace = true;
            this.FramePanel.Radius = 4;
            this.FramePanel.Size = new System.Drawing.Size(220, 28);
            this.FramePanel.TabIndex = 7;
            // 
            // hotKeyInput
            // 
            this.hotKeyInput.BackColor = System.Drawing.Color.White;
            this.hotKeyInput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.hotKeyInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F);
            this.hotKeyInput.Location = new System.Drawing.Point(64, 5);
            this.hotKeyInput.Name = "hotKeyInput";
            this.hotKeyInput.ReadOnly = true;
            this.hotKeyInput.Size = new System.Drawing.Size(130, 16);
            this.hotKeyInput.TabIndex = 5;
            this.hotKeyInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.hotKeyInput_KeyDown);
            this.hotKeyInput.KeyUp += new System.Windows.Forms.KeyEventHandler(this.hotKeyInput_KeyUp);
            // 
            // Button
            // 
            this.Button.BackColor = System.Drawing.Color.Transparent;
            this.Button.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.Button.DownBack = global::JalviLin.Properties.Resources.login_inputbtn_down;
            this.Button.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.Button.Location = new System.Drawing.Point(196, 2);
            this.Button.MouseBack = global::JalviLin.Properties.Resources.login_inputbtn_highlight;
            this.Button.Name = "Button";
            this.Button.NormlBack = global::JalviLin.Properties.Resources.login_inputbtn_normal;
            this.Button.Size = new System.Drawing.Size(22, 24);
            this.Button.TabIndex = 1;
            this.Button.UseVisualStyleBackColor = false;
            this.Button.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Button_MouseDown);
            this.Button.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
            this.Button.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
            // 
            // Img
            // 
            this.Img.BackColor = System.Drawing.Color.Transparent;
            this.Img.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Img.Location = new System.Drawing.Point(2, 2);
            this.Img.Name = "Img";
            this.Img.Size = new System.Drawing.Size(60, 24);
            this.Img.TabIndex = 3;
            this.Img.TabStop = false;
            this.Img.MouseEnter += new System.EventHandler(this.Img_MouseEnter);
            this.Img.MouseLeave += new System.EventHandler(this.Img_MouseLeave);
            // 
            // LabelText
            // 
            this.LabelText.ArtTextStyle = CCWin.SkinControl.ArtTextStyle.None;
            this.LabelText.BackColor = System.Drawing.Color.Transparent;
            this.LabelText.BorderColor = System.Drawing.Color.White;
            this.LabelText.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelText.Location = new System.Drawing.Point(61, 5);
            this.LabelText.Name = "LabelText";
            this.LabelText.Size = new System.Drawing.Size(137, 17);
            this.LabelText.TabIndex = 4;
            this.LabelText.Text = "Text";
            this.LabelText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LabelText_MouseDown);
            this.LabelText.MouseEnter += new System.EventHandler(this.LabelText_MouseEnter);
            this.LabelText.MouseLeave += new System.EventHandler(this.LabelText_MouseLeave);
            // 
            // MenuList
            // 
            this.MenuList.Arrow = System.Drawing.Color.Black;
            this.MenuList.AutoSize = false;
            this.MenuList.Back = System.Drawing.Color.White;
            this.MenuList.BackColor = System.Drawing.Color.White;
            this.MenuList.BackRadius = 4;
            this.MenuList.Base = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(200)))), ((int)(((byte)(254)))));
            this.MenuList.DropDownImageSeparator = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(147)))), ((int)(((byte)(209)))));
            this.MenuList.Fore = System.Drawing.Color.Black;
            this.MenuList.HoverFore = System.Drawing.Color.White;
            this.MenuList.ImageScalingSize = new System.Drawing.Size(40, 40);
            this.MenuList.ItemAnamorphosis = false;
            this.MenuList.ItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.MenuList.ItemBorderShow = false;
            this.MenuList.ItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.MenuList.ItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.MenuList.ItemRadius = 4;
            this.MenuList.ItemRadiusStyle = CCWin.SkinClass.RoundStyle.None;
            this.MenuList.ItemSplitter = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.MenuList.Name = "MenuList";
            this.MenuList.RadiusStyle = CCWin.SkinClass.RoundStyle.None;
            this.MenuList.Size = new System.Drawing.Size(218, 4);
            this.MenuList.SkinAllColor = true;
            this.MenuList.TitleAnamorphosis = false;
            this.MenuList.TitleColor = System.Drawing.Color.White;
            this.MenuList.TitleRadius = 4;
            this.MenuList.TitleRadiusStyle = CCWin.SkinClass.RoundStyle.None;
            this.MenuList.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.MenuList_Closing);
            // 
            // speedModeTip
            // 
            this.speedModeTip.AutoPopDelay = 6000;
            this.speedModeTip.InitialDelay = 100;
            this.speedModeTip.IsBalloon = true;
            this.speedModeTip.ReshowDelay = 100;
            this.speedModeTip.ShowAlways = true;
            this.speedModeTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.speedModeTip.ToolTipTitle = "上下滑动鼠标滚轮调节数值";
            // 
            // DropDownList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FramePanel);
            this.MaximumSize = new System.Drawing.Size(220, 28);
            this.MinimumSize = new System.Drawing.Size(220, 28);
            this.Name = "DropDownList";
            this.Size = new System.Drawing.Size(220, 28);
            this.FramePanel.ResumeLayout(false);
            this.FramePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Img)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// InitializeComponent must run first, because every property and handler below reads the
        /// child controls it creates.
        /// </summary>
        public DropDownList()
        {
            InitializeComponent();
        }

        [Browsable(true)]
        [Description("设置下拉按钮是否显示")]
        [Category("自定义DropDownList")]
        [DefaultValue(true)]
        public bool DropButtonVisable
        {
            get { return this.Button.Visible; }
            set { this.Button.Visible = value; }
        }

        [DefaultValue(" ")]
        [Browsable(true)]
        [Description("设置标题图片")]
        [Category("自定义DropDownList")]
        public Bitmap TitltImage
        {
            // The stored Image must be a Bitmap or null; any other Image type makes this cast
            // throw InvalidCastException.
            get { return (Bitmap)Img.Image; }
            set { Img.Image = value; }
        }

        [Browsable(true)]
        [Description("设置选中项标题")]
        [Category("自定义DropDownList")]
        [DefaultValue(" ")]
        public string SelectText
        {
            get { return LabelText.Text; }
            set { LabelText.Text = value; }
        }

        /// <summary>
        /// Shows hotKeyInput and hides LabelText when true, and the reverse when false, so only one
        /// of them is visible at a time.
        /// </summary>
        [Category("自定义DropDownList")]
        [Browsable(true)]
        [DefaultValue(" ")]
        [Description("设置是否为热键")]
        public bool HotKeyBox
        {
            get { return isHotKey; }
            set
            {
                isHotKey = value;
                hotKeyInput.Visible = value;
                this.LabelText.Visible = !value;
            }
        }

        /// <summary>
        /// Hides only the balloon shown for LabelText; the tooltip text set on the label stays
        /// registered.
        /// </summary>
        public void HideToolTip()
        {
            this.speedModeTip.Hide(this.LabelText);
        }


        [Browsable(true)]
        [Category("自定义DropDownList")]
        [Description("设置热键文本")]
        [DefaultValue(" ")]
        public string HotKeyText
        {
            get { return this.hotKeyInput.Text; }
            set
            {
                // Writes both controls, so the same text still shows after HotKeyBox is switched
                // back to the label.
                this.hotKeyInput.Text = value; this.LabelText.Text = value;
            }
        }

        /// <summary>
        /// True from the button press that opens MenuList until MenuList_Closing;
        /// LabelText_MouseLeave reads it.
        /// </summary>
        private bool IsShowList;

        //速度控制增减幅度
        public int speedAddRange = 1;

        /// <summary>
        /// Only the left button opens the list; other buttons are ignored.
        /// </summary>
        private void Button_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                //按下
                IsShowList = true;
                // Shows the menu one pixel below the frame and one pixel in, then swaps the button
                // to its pressed image.
                FramePanel.BackgroundImage = Properties.Resources.frameBorderEffect_mouseDownDraw;
                //按钮显示列表
                this.MenuList.Show(FramePanel, 1, FramePanel.Height + 1);
                //改变按钮样式 然后禁用
                Button.NormlBack = Button.DownBack;
                // Disabling the button stops another press from reopening the menu while it is
                // open; MenuList_Closing turns it back on.
                Button.Enabled = false;
            }
        }

        private void Button_MouseEnter(object sender, EventArgs e)
        {
            Control control = ((Control)sender);
            // The cast holds only while Button stays a child of FramePanel. Moving it to another
            // parent makes this throw.
            CCWin.SkinControl.SkinPanel parentControl = (CCWin.SkinControl.SkinPanel)control.Parent;
            parentControl.ControlState = ControlState.Hover;
        }

        private void Button_MouseLeave(object sender, EventArgs e)
        {
            Control control = ((Control)sender);
            CCWin.SkinControl.SkinPanel parentControl = (CCWin.SkinControl.SkinPanel)control.Parent;
            parentControl.ControlState = ControlState.Normal;
        }

        /// <summary>
        /// Undoes everything Button_MouseDown changed, however the menu closes: the flag, the frame
        /// image, and the button's enabled state, image and hover state.
        /// </summary>
        private void MenuList_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            //列表关闭
            IsShowList = false;
            FramePanel.BackgroundImage = Properties.Resources.frameBorderEffect_normalDraw;
            Button.Enabled = true;
            Button.NormlBack = Properties.Resources.login_inputbtn_normal;
            Button.ControlState = ControlState.Normal;
        }

        /// <summary>
        /// 添加项
        /// </summary>
        /// <param name="bitmap">菜单项图片</param>
        /// <param name="Text">Text属性</param>
        /// <param name="Tag">Tag属性|也作为SelectText</param>
        /// <param name="button">内置默认选项</param>
        public void Add(string Tag, string Text, Bitmap bitmap, string button)
        {
            //添加列表
            ToolStripMenuItem item = new ToolStripMenuItem();
            // AutoSize is off, so each item is a fixed 222×45 and the menu height must be managed
            // by hand below.
            item.AutoSize = false;
            item.Size = new Size(222, 45);
            item.Tag = Tag;
            item.Text = Text;
            item.Image = bitmap;

            // The menu starts 4 pixels tall and grows 45 per item, so three items give 4 + 135 =
            // 139.
            MenuList.Height = MenuList.Height + 45; //计算下啦菜单总大小

            MenuList.Items.Add(item);

            // The handler is attached before the default check, so a default item behaves the same
            // as a clicked one.
            item.Click += item_Click;

            // An item whose Tag equals button is selected at once, with null event args, and
            // ItemClick is raised during Add. A handler must therefore be attached before such an
            // Add. If several Tags match, the last one added stays in the label.
            if (Tag == button)
            {
                //设置默认值
                item_Click(item, null);
            }
        }

        /// <summary>
        /// Invoked directly, so a handler must be attached before any item is clicked or picked as
        /// default.
        /// </summary>
        public event EventHandler ItemClick;

        private void item_Click(object sender, EventArgs e)
        {
            //改变 显示文本
            ToolStripMenuItem item = ((ToolStripMenuItem)sender);
            //显示Tag
            LabelText.Text = item.Tag.ToString();
            // Resets the frame from its hover state, since clicking an item leaves the pointer off
            // the control.
            FramePanel.ControlState = ControlState.Normal;

            //触发事件 将sender传递过去
            ItemClick(sender, e);
        }

        //标题图片 鼠标进入
        private void Img_MouseEnter(object sender, EventArgs e)
        {
            // Uses the pressed frame image as the hover look for the title image.
            FramePanel.BackgroundImage = Properties.Resources.frameBorderEffect_mouseDownDraw;
        }

        //标题图片 鼠标离开
        private void Img_MouseLeave(object sender, EventArgs e)
        {
            FramePanel.BackgroundImage = Properties.Resources.frameBorderEffect_normalDraw;
        }

        public event EventHandler TextMouseEnter;
        public event EventHandler TextMouseLeave;

        private bool isGamePlus = false;
        private string toolTipInfo = "";
        private string toolTipTitle = "";

        //标签 鼠标进入
        private void LabelText_MouseEnter(object sender, EventArgs e)
        {
            FramePanel.BackgroundImage = Properties.Resources.frameBorderEffect_mouseDownDraw;
            Control control = ((Control)sender);
            CCWin.SkinControl.SkinPanel parentControl = (CCWin.SkinControl.SkinPanel)control.Parent;
            parentControl.ControlState = ControlState.Hover;
            // The tooltip and TextMouseEnter apply only when the label text contains "间隔" or "延迟".
            // After setModeTip, the stored title and info are used; otherwise the text shows the
            // current speedAddRange.
            if (LabelText.Text.Contains("间隔") || LabelText.Text.Contains("延迟"))
            {
                if (isGamePlus)
                {
                    speedModeTip.ToolTipTitle = toolTipTitle;
                    speedModeTip.SetToolTip(this.LabelText, toolTipInfo);
                }
                else
                {
                    speedModeTip.ToolTipTitle = "上下滑动鼠标滚轮调节数值";
                    speedModeTip.SetToolTip(this.LabelText, string.Format("单击鼠标左键调节数值增幅,当前增幅为【{0}】毫秒", speedAddRange));
                }
                this.TextMouseEnter(sender, e);
            }
        }

        //标签 鼠标离开
        private void LabelText_MouseLeave(object sender, EventArgs e)
        {
            //如果列表没显示那么恢复按钮
            if (!IsShowList)
            {
                FramePanel.BackgroundImage = Properties.Resources.frameBorderEffect_normalDraw;
            }
            Control control = ((Control)sender);
            CCWin.SkinControl.SkinPanel parentControl = (CCWin.SkinControl.SkinPanel)control.Parent;
            parentControl.ControlState = ControlState.Normal;
            // This test differs from the one in LabelText_MouseEnter: text containing "延迟" but not
            // equal to "时间延迟" gets no tooltip clearing and no TextMouseLeave.
            if (LabelText.Text.Contains("间隔") || LabelText.Text == "时间延迟")
            {
                speedModeTip.SetToolTip(this.LabelText, "");
                this.TextMouseLeave(sender, e);
            }
        }

        //标签 鼠标单击
        private void LabelText_MouseDown(object sender, MouseEventArgs e)
        {
            // Only left clicks on text containing "毫秒" act. Each click moves speedAddRange one
            // step through the cycle, for example 100 to 1000, and 10000 wraps to 1. A value
            // outside the five steps is left unchanged, and the tooltip text is then refreshed.
            if (e.Button == MouseButtons.Left && LabelText.Text.Contains("毫秒"))
            {
                if (isGamePlus)
                {
                    speedModeTip.ToolTipTitle = toolTipTitle;
                    speedModeTip.SetToolTip(this.LabelText, toolTipInfo);
                }
                else
                {
                    //循环周期 1 - 10 - 100 - 1000 - 10000
                    if (speedAddRange == 1) { speedAddRange = 10; }
                    else if (speedAddRange == 10) { speedAddRange = 100; }
                    else if (speedAddRange == 100) { speedAddRange = 1000; }
                    else if (speedAddRange == 1000) { speedAddRange = 10000; }
                    else if (speedAddRange == 10000) { speedAddRange = 1; }

                    speedModeTip.ToolTipTitle = "上下滑动鼠标滚轮调节数值";
                    speedModeTip.SetToolTip(this.LabelText, string.Format("单击鼠标左键调节数值增幅,当前增幅为【{0}】毫秒", speedAddRange));
                }
            }
        }

        /// <summary>
        /// Sets the mode flag together with the stored text, so later tooltips use these values
        /// instead of the speedAddRange message.
        /// </summary>
        public void setModeTip(string tips, string title)
        {//设置toolTip
            this.isGamePlus = true;
            this.toolTipInfo = tips;
            this.toolTipTitle = title;
        }

        /// <summary>
        /// Clears only the flag; the stored title and info stay until the next setModeTip.
        /// </summary>
        public void reSetModeTip()
        {//重置toolTip
            this.isGamePlus = false;
        }

        public event System.Windows.Forms.KeyEventHandler HotKeyBoxKeyDown;//定义事件
        public event System.Windows.Forms.KeyEventHandler HotKeyBoxKeyUp;
        /// <summary>
        /// Key events reach subscribers only while HotKeyBox is true, and a handler must be
        /// attached at that point because the event is invoked directly.
        /// </summary>
        private void hotKeyInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (isHotKey)
            {
                HotKeyBoxKeyDown(sender, e);
            }
        }

        private void hotKeyInput_KeyUp(object sender, KeyEventArgs e)
        {
            if (isHotKey)
            {
                HotKeyBoxKeyUp(sender, e);
            }
        }
    }
}
