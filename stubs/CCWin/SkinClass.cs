// Stand-in for the CCWin skin library (CCWin.SkinClass): only the types and members that JalviLin uses.
namespace CCWin.SkinClass
{
    //控件状态 Pressed只供按钮自己绘制按下图片
    public enum ControlState
    {
        Normal,
        Hover,
        Pressed
    }

    public enum RoundStyle
    {
        None
    }
}
