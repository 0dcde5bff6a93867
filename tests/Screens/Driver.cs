using System;
using System.Reflection;
using System.Windows.Forms;

namespace Lorneno.Tests.Screens
{
    /// <summary>Drives the screens' controls as a person would: clicks, selections, and answers to the modal dialogs they open.</summary>
    internal static class Driver
    {
        /// <summary>The control or component kept in a form's private field.</summary>
        public static T Get<T>(object owner, string field) where T : class
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, field);
        }

        /// <summary>A toolbar button is clicked through its toolbar, as a mouse click raises it.</summary>
        public static void Click(ToolBarButton button)
        {
            typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(button.Parent, new object[] { new ToolBarButtonClickEventArgs(button) });
            Application.DoEvents();
        }

        public static void Click(MenuItem item)
        {
            item.PerformClick();
            Application.DoEvents();
        }

        public static void Click(Control button)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        /// <summary>A button that acts on the mouse going down (as several screens' buttons do).</summary>
        public static void Press(Control button)
        {
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(button, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
            Application.DoEvents();
        }

        public static void Click(LinkLabel link)
        {
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links.Count > 0 ? link.Links[0] : new LinkLabel.Link()) });
            Application.DoEvents();
        }

        /// <summary>The first menu item, at any depth, with this text.</summary>
        public static MenuItem Menu(Form form, string text)
        {
            return Find(form.Menu.MenuItems, text);
        }

        private static MenuItem Find(Menu.MenuItemCollection items, string text)
        {
            foreach (MenuItem item in items)
            {
                if (item.Text == text)
                    return item;
                MenuItem inner = Find(item.MenuItems, text);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        public static ToolBarButton Tool(ToolBar bar, string text)
        {
            foreach (ToolBarButton b in bar.Buttons)
                if (b.Text == text)
                    return b;
            return null;
        }

        public static void Select(ListView list, Predicate<ListViewItem> which)
        {
            foreach (ListViewItem item in list.Items)
                item.Selected = which(item);
            Application.DoEvents();
        }

        /// <summary>
        /// When a form of type T opens (modal or not), answer it with the action given; the
        /// timer keeps polling until it has answered once (or is disposed).
        /// </summary>
        public static Timer Answer<T>(Action<T> answer) where T : Form
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is T && f.Visible)
                    {
                        timer.Stop();
                        timer.Dispose();
                        answer((T)f);
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>Closes the next message box that opens with OK, and gives its text.</summary>
        public static Func<string> AnswerMessage()
        {
            string text = null;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                    {
                        timer.Stop();
                        timer.Dispose();
                        text = Get<string>(f, "msgbox_text");
                        f.DialogResult = DialogResult.OK;
                        return;
                    }
                }
            };
            timer.Start();
            return () => text;
        }

        /// <summary>Pumps the message loop until the condition holds or the time is up.</summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 20000)
        {
            DateTime until = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > until)
                    return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return true;
        }
    }
}
