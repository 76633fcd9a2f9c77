// Stand-in for the CCWin skin library (CCWin.SkinControl): only the types and members that JalviLin uses.
// The panel and the button paint the image of their state, the menu paints its colours;
// radii, round styles, anamorphosis, borders and titles are kept as properties and not drawn.
using CCWin.SkinClass;
using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    public enum DrawStyle
    {
        Img
    }

    public enum ArtTextStyle
    {
        None
    }

    public class SkinPanel : Panel
    {
        private ControlState controlState;
        private Image normlBack;
        private Image mouseBack;

        public ControlState ControlState
        {
            get { return controlState; }
            set { controlState = value; this.Invalidate(); }
        }

        public Image NormlBack
        {
            get { return normlBack; }
            set { normlBack = value; this.Invalidate(); }
        }

        public Image MouseBack
        {
            get { return mouseBack; }
            set { mouseBack = value; this.Invalidate(); }
        }

        public Image DownBack { get; set; }
        public bool Palace { get; set; }
        public int Radius { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            Image back = controlState == ControlState.Hover ? mouseBack : normlBack;
            if (back != null)
                e.Graphics.DrawImage(back, this.ClientRectangle);
            base.OnPaint(e);
        }
    }

    public class SkinButton : Button
    {
        private ControlState controlState;
        private Image normlBack;
        private Image mouseBack;
        private Image downBack;

        public ControlState ControlState
        {
            get { return controlState; }
            set { controlState = value; this.Invalidate(); }
        }

        public Image NormlBack
        {
            get { return normlBack; }
            set { normlBack = value; this.Invalidate(); }
        }

        public Image MouseBack
        {
            get { return mouseBack; }
            set { mouseBack = value; this.Invalidate(); }
        }

        public Image DownBack
        {
            get { return downBack; }
            set { downBack = value; this.Invalidate(); }
        }

        public DrawStyle DrawType { get; set; }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            this.ControlState = ControlState.Hover;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            this.ControlState = ControlState.Normal;
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                this.ControlState = ControlState.Pressed;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (controlState == ControlState.Pressed)
                this.ControlState = ControlState.Hover;
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Image back = controlState == ControlState.Pressed ? downBack
                : controlState == ControlState.Hover ? mouseBack : normlBack;
            if (back == null)
                base.OnPaint(e);
            else
                e.Graphics.DrawImage(back, this.ClientRectangle);
        }
    }

    public class SkinPictureBox : PictureBox
    {
    }

    public class SkinLabel : Label
    {
        public ArtTextStyle ArtTextStyle { get; set; }
        public Color BorderColor { get; set; }
    }

    public class SkinContextMenuStrip : ContextMenuStrip
    {
        public SkinContextMenuStrip()
        {
            this.Renderer = new SkinRenderer(this);
        }

        public Color Arrow { get; set; }
        public Color Back { get; set; }
        public int BackRadius { get; set; }
        public Color Base { get; set; }
        public Color DropDownImageSeparator { get; set; }
        public Color Fore { get; set; }
        public Color HoverFore { get; set; }
        public bool ItemAnamorphosis { get; set; }
        public Color ItemBorder { get; set; }
        public bool ItemBorderShow { get; set; }
        public Color ItemHover { get; set; }
        public Color ItemPressed { get; set; }
        public int ItemRadius { get; set; }
        public RoundStyle ItemRadiusStyle { get; set; }
        public Color ItemSplitter { get; set; }
        public RoundStyle RadiusStyle { get; set; }
        public bool SkinAllColor { get; set; }
        public bool TitleAnamorphosis { get; set; }
        public Color TitleColor { get; set; }
        public int TitleRadius { get; set; }
        public RoundStyle TitleRadiusStyle { get; set; }

        //背景 Back, 悬停项 ItemHover, 文字 Fore/HoverFore
        private class SkinRenderer : ToolStripProfessionalRenderer
        {
            private readonly SkinContextMenuStrip menu;

            public SkinRenderer(SkinContextMenuStrip menu)
            {
                this.menu = menu;
            }

            protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
            {
                using (Brush brush = new SolidBrush(menu.Back))
                    e.Graphics.FillRectangle(brush, e.AffectedBounds);
            }

            protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
            {
                if (e.Item.Selected)
                    using (Brush brush = new SolidBrush(menu.ItemHover))
                        e.Graphics.FillRectangle(brush, new Rectangle(Point.Empty, e.Item.Size));
            }

            protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
            {
                e.TextColor = e.Item.Selected ? menu.HoverFore : menu.Fore;
                base.OnRenderItemText(e);
            }
        }
    }
}
