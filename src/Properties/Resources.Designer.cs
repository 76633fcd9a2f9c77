namespace JalviLin.Properties
{
    /// <summary>
    ///   强类型资源类, 用于查找图片
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("JalviLin.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap frameBorderEffect_mouseDownDraw
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("frameBorderEffect_mouseDownDraw"); }
        }

        internal static global::System.Drawing.Bitmap frameBorderEffect_normalDraw
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("frameBorderEffect_normalDraw"); }
        }

        internal static global::System.Drawing.Bitmap login_inputbtn_down
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("login_inputbtn_down"); }
        }

        internal static global::System.Drawing.Bitmap login_inputbtn_highlight
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("login_inputbtn_highlight"); }
        }

        internal static global::System.Drawing.Bitmap login_inputbtn_normal
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("login_inputbtn_normal"); }
        }
    }
}
