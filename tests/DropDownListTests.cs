/*
 * Tests DropDownList as a caller would. Each test places the list on a shown form, finds its inner
 * controls by name and its private fields by reflection, and calls the protected mouse and key
 * handlers directly to act as the user. xUnit builds a new instance per test, so each test starts
 * with a fresh form and list. The constructor's handlers record ItemClick senders and the names of
 * the other events in order, so tests can assert exactly what fired. Dispose closes the menu and
 * then disposes the form.
 */
using CCWin.SkinClass;
using CCWin.SkinControl;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace JalviLin.Tests
{
    //像调用者一样建窗体, 像用户一样在InitializeComponent建好的内部控件上触发事件
    public class DropDownListTests : IDisposable
    {
        /// <summary>
        /// This is the tooltip title the list shows for an interval item; it must match the list's
        /// text exactly.
        /// </summary>
        private const string StepTitle = "上下滑动鼠标滚轮调节数值";
        private readonly Form form = new Form();
        private readonly DropDownList list = new DropDownList();
        private readonly List<object> clicked = new List<object>();
        private readonly List<string> raised = new List<string>();
        private readonly SkinPanel frame;
        private readonly SkinButton button;
        private readonly SkinLabel label;
        private readonly TextBox hotKeyInput;
        private readonly SkinContextMenuStrip menu;
        private readonly ToolTip tip;

        public DropDownListTests()
        {
            // Starting with HotKeyBox off shows the label, which most tests need; the hot-key test
            // turns it on itself.
            list.HotKeyBox = false;
            list.ItemClick += (sender, e) => clicked.Add(sender);
            list.TextMouseEnter += (sender, e) => raised.Add("enter");
            list.TextMouseLeave += (sender, e) => raised.Add("leave");
            list.HotKeyBoxKeyDown += (sender, e) => raised.Add("down " + e.KeyCode);
            list.HotKeyBoxKeyUp += (sender, e) => raised.Add("up " + e.KeyCode);
            form.Controls.Add(list);
            // Showing the form creates the handles, and a child reports Visible as true only while
            // its parent is visible, so the Visible assertions depend on this call.
            form.Show();
            // The inner controls are found through the whole control tree by the Name values set
            // inside DropDownList, so renaming them there breaks these lookups.
            frame = Inner<SkinPanel>("FramePanel");
            button = Inner<SkinButton>("Button");
            label = Inner<SkinLabel>("LabelText");
            hotKeyInput = Inner<TextBox>("hotKeyInput");
            // The menu and the tooltip are not child controls, so they are read from private
            // fields by reflection.
            menu = Field<SkinContextMenuStrip>("MenuList");
            tip = Field<ToolTip>("speedModeTip");
        }

        public void Dispose()
        {
            // The menu is not among the form's controls, so disposing the form does not close it.
            menu.Close();
            form.Dispose();
        }

        private T Inner<T>(string name) where T : Control
        {
            // Indexing [0] throws if no control carries that name.
            return (T)list.Controls.Find(name, true)[0];
        }

        private T Field<T>(string name)
        {
            // GetField gives null for an unknown field name, and the next call then throws.
            return (T)typeof(DropDownList).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            // Invoke dispatches virtually, so the skin controls' overrides of these handlers run
            // and not only Control's versions.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        private static void Click(Control control, MouseButtons mouseButton)
        {
            // Only MouseDown is raised, with no MouseUp or Click. These tests therefore cover what
            // the list does on mouse down.
            Raise(control, "OnMouseDown", new MouseEventArgs(mouseButton, 1, 1, 1, 0));
        }

        //资源图片每次都是新对象, 按像素比较
        private static void AssertSameImage(Image expected, Image actual)
        {
            // Only the pixel at (0, 0) is compared, so two bitmaps count as the same when their
            // top-left pixels match.
            Assert.Equal(((Bitmap)expected).GetPixel(0, 0), ((Bitmap)actual).GetPixel(0, 0));
        }

        private static string StepTip(int step)
        {
            return string.Format("单击鼠标左键调节数值增幅,当前增幅为【{0}】毫秒", step);
        }

        [Fact]
        public void AddFillsTheMenuAndChoosesTheDefaultItem()
        {
            Bitmap picture = new Bitmap(40, 40);
            list.Add("间隔 100毫秒", "fast", picture, "B");
            // The tag "间隔 100毫秒" differs from the default "B", so nothing is clicked yet and the
            // label keeps its initial text "Text".
            Assert.Empty(clicked);
            Assert.Equal("Text", list.SelectText);

            // This tag equals the default, so the new item is clicked as it is added. ItemClick
            // gets the item as its sender, and the label shows "B".
            list.Add("B", "slow", picture, "B");

            Assert.Equal(2, menu.Items.Count);
            ToolStripItem item = menu.Items[1];
            Assert.Equal(45, item.Height);
            Assert.Same(picture, item.Image);
            Assert.Equal("slow", item.Text);
            Assert.Equal("B", item.Tag);
            Assert.Equal("B", label.Text);
            Assert.Equal(new object[] { item }, clicked);
        }

        [Fact]
        public void LeftButtonOpensTheListAndClosingRestoresIt()
        {
            Image buttonNormal = button.NormlBack;
            // A right button press must neither open the menu nor disable the button.
            Click(button, MouseButtons.Right);
            Assert.False(menu.Visible);
            Assert.True(button.Enabled);

            Click(button, MouseButtons.Left);
            Assert.True(menu.Visible);
            // The menu opens one pixel right of the frame's left edge and one pixel below its
            // bottom edge, in screen coordinates.
            Assert.Equal(frame.PointToScreen(new Point(1, frame.Height + 1)), menu.Location);
            AssertSameImage(frame.MouseBack, frame.BackgroundImage);
            // While the menu is open, the down image replaces the button's normal image, which is
            // why the original was saved first.
            AssertSameImage(button.DownBack, button.NormlBack);
            Assert.False(button.Enabled);

            // Closing the menu puts back the frame's normal image and the button's saved image,
            // returns the button to Normal and enables it again.
            menu.Close();
            Assert.False(menu.Visible);
            AssertSameImage(frame.NormlBack, frame.BackgroundImage);
            AssertSameImage(buttonNormal, button.NormlBack);
            Assert.Equal(ControlState.Normal, button.ControlState);
            Assert.True(button.Enabled);
        }

        [Fact]
        public void ClickingAnItemShowsItsTag()
        {
            list.Add("A", "a", null, "A");
            // The first Add already selected item 0, because "A" matches the default. The later
            // click must move the selection to item 1.
            list.Add("B", "b", null, "A");
            Click(button, MouseButtons.Left);

            menu.Items[1].PerformClick();

            Assert.Equal("B", list.SelectText);
            Assert.Same(menu.Items[1], clicked[clicked.Count - 1]);
        }

        [Fact]
        public void PropertiesSetWhatItShows()
        {
            Bitmap picture = new Bitmap(60, 24);
            list.TitltImage = picture;
            list.SelectText = "延迟";
            list.DropButtonVisable = false;

            Assert.Same(picture, Inner<SkinPictureBox>("Img").Image);
            Assert.Equal("延迟", label.Text);
            // DropButtonVisable set to false hides the drop button.
            Assert.False(button.Visible);
        }

        [Fact]
        public void HotKeyBoxReplacesTheLabelAndRaisesKeyEvents()
        {
            Raise(hotKeyInput, "OnKeyDown", new KeyEventArgs(Keys.F1));
            Raise(hotKeyInput, "OnKeyUp", new KeyEventArgs(Keys.F1));
            // With HotKeyBox off, key presses in the hidden box raise no events.
            Assert.Empty(raised);

            list.HotKeyBox = true;
            // HotKeyText writes the same text to both the box and the label, while the box shows
            // in place of the label.
            list.HotKeyText = "F2";
            Raise(hotKeyInput, "OnKeyDown", new KeyEventArgs(Keys.F2));
            Raise(hotKeyInput, "OnKeyUp", new KeyEventArgs(Keys.F2));

            Assert.True(hotKeyInput.Visible);
            Assert.False(label.Visible);
            Assert.True(hotKeyInput.ReadOnly);
            Assert.Equal("F2", hotKeyInput.Text);
            Assert.Equal("F2", label.Text);
            Assert.Equal(new[] { "down F2", "up F2" }, raised);
        }

        [Fact]
        public void HoveringAnIntervalShowsTheStepTip()
        {
            list.SelectText = "间隔 100毫秒";
            // With an interval item selected, entering the label sets the step tooltip at the
            // starting step 1 and raises TextMouseEnter.
            Raise(label, "OnMouseEnter", EventArgs.Empty);
            Assert.Equal(StepTitle, tip.ToolTipTitle);
            Assert.Equal(StepTip(1), tip.GetToolTip(label));
            Assert.Equal(new[] { "enter" }, raised);

            Raise(label, "OnMouseLeave", EventArgs.Empty);
            // Leaving the label removes the tip text and raises TextMouseLeave.
            Assert.Equal("", tip.GetToolTip(label));
            Assert.Equal(new[] { "enter", "leave" }, raised);

            //Mono的ToolTip把提示窗放在tooltip_window里
            Control balloon = (Control)typeof(ToolTip).GetField("tooltip_window", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tip);
            tip.Show("tip", label);
            Assert.True(balloon.Visible);
            list.HideToolTip();
            Assert.False(balloon.Visible);
        }

        [Fact]
        public void LeftClickOnTheLabelCyclesTheStep()
        {
            list.SelectText = "间隔 100毫秒";
            // A right click leaves the step at 1. The left clicks below go 1→10→100→1000→10000 and
            // then wrap back to 1, and each one rewrites the tip.
            Click(label, MouseButtons.Right);
            Assert.Equal(1, list.speedAddRange);

            foreach (int step in new[] { 10, 100, 1000, 10000, 1 })
            {
                Click(label, MouseButtons.Left);
                Assert.Equal(step, list.speedAddRange);
                Assert.Equal(StepTip(step), tip.GetToolTip(label));
            }
        }

        [Fact]
        public void OwnTipReplacesTheStepTipUntilReset()
        {
            list.SelectText = "间隔 100毫秒";
            // A custom tip replaces both the title and the text. The left click below then leaves
            // the step at 1 instead of moving it to 10.
            list.setModeTip("tips", "title");
            Raise(label, "OnMouseEnter", EventArgs.Empty);
            Assert.Equal("title", tip.ToolTipTitle);
            Assert.Equal("tips", tip.GetToolTip(label));
            Click(label, MouseButtons.Left);
            Assert.Equal(1, list.speedAddRange);
            Assert.Equal("tips", tip.GetToolTip(label));

            // After the reset, the next hover restores the step title and the current step's tip.
            list.reSetModeTip();
            Raise(label, "OnMouseEnter", EventArgs.Empty);
            Assert.Equal(StepTitle, tip.ToolTipTitle);
            Assert.Equal(StepTip(1), tip.GetToolTip(label));
        }

        [Fact]
        public void HoveringChangesTheFrame()
        {
            Control picture = Inner<SkinPictureBox>("Img");
            // Hovering the picture, the label or the button gives the frame its hover image or
            // state, and leaving any of them restores normal.
            Raise(picture, "OnMouseEnter", EventArgs.Empty);
            AssertSameImage(frame.MouseBack, frame.BackgroundImage);
            Raise(picture, "OnMouseLeave", EventArgs.Empty);
            AssertSameImage(frame.NormlBack, frame.BackgroundImage);

            Raise(label, "OnMouseEnter", EventArgs.Empty);
            AssertSameImage(frame.MouseBack, frame.BackgroundImage);
            Assert.Equal(ControlState.Hover, frame.ControlState);
            Raise(label, "OnMouseLeave", EventArgs.Empty);
            AssertSameImage(frame.NormlBack, frame.BackgroundImage);
            Assert.Equal(ControlState.Normal, frame.ControlState);

            Raise(button, "OnMouseEnter", EventArgs.Empty);
            Assert.Equal(ControlState.Hover, frame.ControlState);
            Raise(button, "OnMouseLeave", EventArgs.Empty);
            Assert.Equal(ControlState.Normal, frame.ControlState);

            //列表打开时离开标签, 边框保持按下图片
            Click(button, MouseButtons.Left);
            Raise(label, "OnMouseLeave", EventArgs.Empty);
            // Leaving the label while the menu is open keeps the hover image instead of going back
            // to normal.
            AssertSameImage(frame.MouseBack, frame.BackgroundImage);
        }
    }
}
