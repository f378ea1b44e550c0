using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace CYVADOR.Tests
{
    // Drives the program's forms in tests: private members, and the modal dialogs a handler opens.
    public static class Ui
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        static MemberInfo Find(Type t, string name)
        {
            for (; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, All | BindingFlags.DeclaredOnly);
                if (f != null) return f;
                PropertyInfo p = t.GetProperty(name, All | BindingFlags.DeclaredOnly);
                if (p != null) return p;
            }
            throw new MissingMemberException(name);
        }

        static Type TypeOf(object obj)
        {
            return obj as Type ?? obj.GetType();
        }

        // A field or property, also private or static (pass a Type for static members).
        public static T Field<T>(object obj, string name)
        {
            MemberInfo m = Find(TypeOf(obj), name);
            object target = obj is Type ? null : obj;
            object v = m is FieldInfo ? ((FieldInfo)m).GetValue(target) : ((PropertyInfo)m).GetValue(target);
            return (T)v;
        }

        public static void SetField(object obj, string name, object value)
        {
            MemberInfo m = Find(TypeOf(obj), name);
            object target = obj is Type ? null : obj;
            if (m is FieldInfo) ((FieldInfo)m).SetValue(target, value);
            else ((PropertyInfo)m).SetValue(target, value);
        }

        // Sets a control the way a user would: text, a check box, or a combo box entry.
        public static void Set(object form, string name, string text)
        {
            object c = Field<object>(form, name);
            if (c is CheckBox) ((CheckBox)c).Checked = bool.Parse(text);
            else if (c is RadioButton) ((RadioButton)c).Checked = bool.Parse(text);
            else if (c is ComboBox)
            {
                ComboBox cb = (ComboBox)c;
                int i = cb.FindStringExact(text);
                if (i >= 0) cb.SelectedIndex = i;
                else cb.Text = text;
            }
            else if (c is DateTimePicker) ((DateTimePicker)c).Value = DateTime.Parse(text);
            else if (c is NumericUpDown) ((NumericUpDown)c).Value = decimal.Parse(text);
            else ((Control)c).Text = text;
        }

        // Calls a method by name, also private or static (pass a Type for static methods).
        public static object Call(object obj, string method, params object[] args)
        {
            if (args == null) args = new object[] { null };
            object target = obj is Type ? null : obj;
            foreach (Type t in Hierarchy(TypeOf(obj)))
            {
                foreach (MethodInfo mi in t.GetMethods(All | BindingFlags.DeclaredOnly))
                {
                    if (mi.Name != method) continue;
                    ParameterInfo[] ps = mi.GetParameters();
                    if (ps.Length != args.Length) continue;
                    bool ok = true;
                    for (int i = 0; i < ps.Length && ok; i++)
                        ok = args[i] == null ? !ps[i].ParameterType.IsValueType : ps[i].ParameterType.IsInstanceOfType(args[i]);
                    if (!ok) continue;
                    try
                    {
                        return mi.Invoke(target, args);
                    }
                    catch (TargetInvocationException e)
                    {
                        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                }
            }
            throw new MissingMethodException(TypeOf(obj).Name, method);
        }

        // A button handler: Click(form, "btnOK_Click").
        public static object Click(object form, string handler)
        {
            return Call(form, handler, null, EventArgs.Empty);
        }

        static IEnumerable<Type> Hierarchy(Type t)
        {
            for (; t != null; t = t.BaseType) yield return t;
        }

        // Runs action; every MessageBox it shows is answered with boxAnswer (OK also means Yes), every other
        // modal dialog goes to onDialog (true = handled) or is cancelled. Returns the message box texts.
        public static List<string> Run(Action action, Func<Form, bool> onDialog = null, DialogResult boxAnswer = DialogResult.OK)
        {
            List<string> texts = new List<string>();
            // Dialogs already open belong to an outer Run.
            HashSet<Form> seen = new HashSet<Form>();
            foreach (Form f in Application.OpenForms) seen.Add(f);
            // Mono gives each modal dialog an owner; one left to the finalizer at exit lays out a dead owner and fails.
            List<Form> shown = new List<Form>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                foreach (Form f in new ArrayList(Application.OpenForms))
                {
                    if (!f.Modal || !f.Visible || seen.Contains(f)) continue;
                    seen.Add(f);
                    shown.Add(f);
                    FieldInfo text = f.GetType().GetField("msgbox_text", All);
                    if (text != null)
                    {
                        texts.Add((string)text.GetValue(f));
                        MessageBoxButtons b = (MessageBoxButtons)f.GetType().GetField("msgbox_buttons", All).GetValue(f);
                        DialogResult r = boxAnswer;
                        if (r == DialogResult.OK && (b == MessageBoxButtons.YesNo || b == MessageBoxButtons.YesNoCancel)) r = DialogResult.Yes;
                        f.DialogResult = r;
                        f.Close();
                        continue;
                    }
                    // Handled from the dialog's own loop, after this tick, so what it opens in turn is answered too.
                    Form d = f;
                    d.BeginInvoke((MethodInvoker)delegate
                    {
                        if (onDialog == null || !onDialog(d))
                        {
                            texts.Add("未处理的对话框: " + d.GetType().Name);
                            d.DialogResult = DialogResult.Cancel;
                        }
                        if (d.Visible && d.DialogResult != DialogResult.None) d.Close();
                    });
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
                foreach (Form f in shown)
                    if (!f.IsDisposed && !f.Visible) f.Dispose();
            }
            return texts;
        }
    }
}
