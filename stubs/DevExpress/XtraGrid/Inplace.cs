// Stand-in for DevExpress XtraGrid in-place editing and data access (shared with XtraVerticalGrid), not served by any registry.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraGrid
{
    // Reads and writes a bound record's field; values are converted to the field's type.
    internal static class FieldAccess
    {
        public static IList GetList(object source)
        {
            return source == null ? null : ListBindingHelper.GetList(source) as IList;
        }

        static PropertyDescriptor Find(object record, string field)
        {
            if (record == null || string.IsNullOrEmpty(field)) return null;
            var props = TypeDescriptor.GetProperties(record);
            return props.Find(field, false) ?? props.Find(field, true);
        }

        public static Type FieldType(IList list, string field)
        {
            if (list == null) return null;
            var pd = ListBindingHelper.GetListItemProperties(list).Find(field, true);
            if (pd == null && list.Count > 0) pd = Find(list[0], field);
            return pd == null ? null : Nullable.GetUnderlyingType(pd.PropertyType) ?? pd.PropertyType;
        }

        public static bool Has(object record, string field) { return Find(record, field) != null; }

        public static object Get(object record, string field)
        {
            var pd = Find(record, field);
            return pd?.GetValue(record);
        }

        public static bool Set(object record, string field, object value)
        {
            var pd = Find(record, field);
            if (pd == null || pd.IsReadOnly) return false;
            Type t = Nullable.GetUnderlyingType(pd.PropertyType) ?? pd.PropertyType;
            object v = value is DBNull ? null : value;
            if (v is string s && s.Length == 0 && t != typeof(string)) v = null;
            if (v == null)
            {
                if (t.IsValueType && Nullable.GetUnderlyingType(pd.PropertyType) == null && !(record is ICustomTypeDescriptor)) return false;
                if (record is ICustomTypeDescriptor) v = DBNull.Value;
            }
            else if (!t.IsInstanceOfType(v))
            {
                try
                {
                    var conv = TypeDescriptor.GetConverter(t);
                    v = v is string str && conv.CanConvertFrom(typeof(string)) ? conv.ConvertFromString(null, CultureInfo.CurrentCulture, str)
                        : Convert.ChangeType(v, t, CultureInfo.CurrentCulture);
                }
                catch (Exception) { return false; }
            }
            pd.SetValue(record, v);
            (record as IEditableObject)?.EndEdit();
            return true;
        }

        // Properties of a record that hold lists of detail records (master-detail relations).
        public static List<PropertyDescriptor> Relations(object record)
        {
            var result = new List<PropertyDescriptor>();
            if (record == null) return result;
            foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(record))
                if (typeof(IList).IsAssignableFrom(pd.PropertyType) && !pd.PropertyType.IsArray) result.Add(pd);
            return result;
        }
    }

    // Shows a repository item's editor over a DataGridView cell; Enter or leaving commits, Escape cancels.
    // The editor's validation runs before its value is posted; refused, the editor stays open with an error icon.
    // One editor control per repository item is kept and reused.
    internal sealed class InplaceEditor
    {
        readonly DataGridView grid;
        readonly Dictionary<RepositoryItem, Control> editors = new Dictionary<RepositoryItem, Control>();
        readonly ErrorProvider errors = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        Action<object> commit;
        public Control Editor { get; private set; }

        public InplaceEditor(DataGridView grid)
        {
            this.grid = grid;
            grid.Scroll += (s, e) => Close(true);
            grid.ColumnWidthChanged += (s, e) => Close(true);
            grid.Disposed += (s, e) => { foreach (var c in editors.Values) c.Dispose(); errors.Dispose(); };
        }

        public static object ValueOf(Control c)
        {
            var p = c?.GetType().GetProperty("EditValue");
            return p == null ? c?.Text : p.GetValue(c, null);
        }

        public static void SetValue(Control c, object value)
        {
            var p = c.GetType().GetProperty("EditValue");
            if (p != null) p.SetValue(c, value, null); else c.Text = Convert.ToString(value);
        }

        public bool Show(int col, int row, RepositoryItem item, object value, Action<object> onCommit)
        {
            if (!Close(true)) { Editor.Focus(); return false; }
            var r = grid.GetCellDisplayRectangle(col, row, false);
            if (r.Width <= 0 || r.Height <= 0) return false;
            if (!editors.TryGetValue(item, out var c))
            {
                c = item.CreateEditor();
                c.CausesValidation = false; // validated by Close, not by the focus change
                errors.SetIconAlignment(c, ErrorIconAlignment.MiddleLeft);
                editors[item] = c;
                Hook(c);
                c.Leave += (s, e) => Close(true);
            }
            try { SetValue(c, value); } catch (Exception) { }
            commit = onCommit;
            Editor = c;
            c.Bounds = r;
            if (c.Parent != grid) grid.Controls.Add(c);
            c.Visible = true;
            c.BringToFront();
            c.Focus();
            return true;
        }

        void Hook(Control c)
        {
            c.PreviewKeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) e.IsInputKey = true; }; // the editor's, not the form's CancelButton
            c.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter && !(Editor is TextBoxBase tb && tb.Multiline)) { e.Handled = true; if (Close(true)) grid.Focus(); }
                else if (e.KeyCode == Keys.Escape) { e.Handled = true; Close(false); grid.Focus(); }
            };
            foreach (Control child in c.Controls) Hook(child);
        }

        // False when the editor's validation refuses its value: nothing is posted and the editor stays open.
        public bool Close(bool save)
        {
            var c = Editor;
            if (c == null) return true;
            if (save)
            {
                var e = new CancelEventArgs();
                typeof(Control).GetMethod("OnValidating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });
                if (e.Cancel) { errors.SetError(c, "Invalid Value"); return false; }
            }
            errors.SetError(c, "");
            Editor = null;
            var done = commit;
            commit = null;
            if (save)
            {
                object v = null;
                try { v = ValueOf(c); } catch (Exception) { save = false; }
                if (save) done?.Invoke(v);
            }
            c.Visible = false;
            return true;
        }
    }
}
