// Stand-in for DevExpress XtraEditors.DXErrorProvider (validation rules and provider), not served by any registry.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }
    public enum ValidationMode { Default, Auto, Manual }
    public enum ConditionOperator { None, Equals, NotEquals, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, BeginsWith, EndsWith, Contains, NotContains, Like, NotLike, IsBlank, IsNotBlank, AnyOf, NotAnyOf }

    public abstract class ValidationRule
    {
        public string ErrorText { get; set; } = "";
        public ErrorType ErrorType { get; set; } = ErrorType.Default;
        public abstract bool Validate(Control control, object value);
    }

    public class ConditionValidationRule : ValidationRule
    {
        public ConditionValidationRule() { }
        public ConditionValidationRule(string name, ConditionOperator op) { ConditionOperator = op; }
        public ConditionOperator ConditionOperator { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public bool CaseSensitive { get; set; }

        static bool IsBlank(object v) { return v == null || v is DBNull || string.IsNullOrWhiteSpace(Convert.ToString(v)); }

        int Compare(object v, object to)
        {
            try { return Convert.ToDecimal(v).CompareTo(Convert.ToDecimal(to)); }
            catch (Exception) { return string.Compare(Convert.ToString(v), Convert.ToString(to), !CaseSensitive); }
        }

        public override bool Validate(Control control, object value)
        {
            var cmp = CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            string s = Convert.ToString(value) ?? "", s1 = Convert.ToString(Value1) ?? "";
            switch (ConditionOperator)
            {
                case ConditionOperator.IsBlank: return IsBlank(value);
                case ConditionOperator.IsNotBlank: return !IsBlank(value);
                case ConditionOperator.Equals: return Compare(value, Value1) == 0;
                case ConditionOperator.NotEquals: return Compare(value, Value1) != 0;
                case ConditionOperator.Less: return Compare(value, Value1) < 0;
                case ConditionOperator.Greater: return Compare(value, Value1) > 0;
                case ConditionOperator.LessOrEqual: return Compare(value, Value1) <= 0;
                case ConditionOperator.GreaterOrEqual: return Compare(value, Value1) >= 0;
                case ConditionOperator.Between: return Compare(value, Value1) >= 0 && Compare(value, Value2) <= 0;
                case ConditionOperator.NotBetween: return Compare(value, Value1) < 0 || Compare(value, Value2) > 0;
                case ConditionOperator.BeginsWith: return s.StartsWith(s1, cmp);
                case ConditionOperator.EndsWith: return s.EndsWith(s1, cmp);
                case ConditionOperator.Contains: return s.IndexOf(s1, cmp) >= 0;
                case ConditionOperator.NotContains: return s.IndexOf(s1, cmp) < 0;
                // Like, NotLike, AnyOf, NotAnyOf and None fall to this default and always pass
                // here, while DevExpress evaluates these operators against the value.
                default: return true;
            }
        }
    }

    public class DXValidationProvider : Component, ISupportInitialize
    {
        readonly Dictionary<Control, ValidationRule> rules = new Dictionary<Control, ValidationRule>();
        readonly ErrorProvider errors = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };

        public DXValidationProvider() { }
        public DXValidationProvider(IContainer container) : this() { container?.Add(this); }

        public ValidationMode ValidationMode { get; set; }
        public bool ValidateHiddenControls { get; set; } = true;
        public Control Owner { get; set; }

        public void SetIconAlignment(Control control, ErrorIconAlignment alignment) { errors.SetIconAlignment(control, alignment); }

        public void SetValidationRule(Control control, ValidationRule rule)
        {
            if (control == null) return;
            if (rule == null) { rules.Remove(control); errors.SetError(control, ""); return; }
            if (!rules.ContainsKey(control)) control.Validated += (s, e) => { if (ValidationMode == ValidationMode.Auto) Validate(control); };
            rules[control] = rule;
        }


        static object ValueOf(Control c)
        {
            if (c is TextEdit t) return t.Text;
            if (c is PopupBaseEdit p) return p.EditValue ?? p.Text;
            if (c is CheckEdit ce) return ce.EditValue;
            if (c is SpinEdit se) return se.Value;
            if (c is DateEdit de) return de.EditValue;
            return c.Text;
        }

        static bool IsHidden(Control c)
        {
            Form f = c.FindForm();
            if (f != null && f.Visible) return !c.Visible;
            for (Control p = c; p != null; p = p.Parent)
                if (p is TabPage tp && tp.Parent is TabControl tc && tc.SelectedTab != tp) return true;
            return false;
        }

        public bool Validate(Control control)
        {
            ValidationRule rule;
            if (!rules.TryGetValue(control, out rule)) return true;
            bool ok = rule.Validate(control, ValueOf(control));
            errors.SetError(control, ok ? "" : rule.ErrorText);
            return ok;
        }

        public bool Validate()
        {
            bool ok = true;
            foreach (var c in new List<Control>(rules.Keys))
            {
                if (!ValidateHiddenControls && IsHidden(c)) { errors.SetError(c, ""); continue; }
                ok &= Validate(c);
            }
            return ok;
        }


        public void BeginInit() { }
        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing) errors.Dispose();
            base.Dispose(disposing);
        }
    }
}
