/*
 * Adds design-time Verification and Databasecommand properties to controls, keeping each value in
 * a per-control dictionary. Validate() runs every stored control's rules, which sets each rule's
 * IsValid flag. It then collects the error messages of failed rules into an ErrorProvider and
 * reports whether all controls passed. Database commands are only stored and returned here.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;
using CoreBpmUtility.FmTemplate.SystemCommands;

namespace CoreBpm.Utility.Control
{
    using Control = System.Windows.Forms.Control;

    /// <summary>
    /// 验证扩展属性
    /// </summary>
    [DesignTimeVisible(true), ProvideProperty("Verification", typeof(System.Windows.Forms.Control))]
    [ProvideProperty("Databasecommand", typeof(System.Windows.Forms.Control))]
    public class CoreBind : System.ComponentModel.Component, IExtenderProvider
    {
        /// <summary>
        /// The container holds the ErrorProvider, so disposing this component also disposes the
        /// provider.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
       
        /// <summary>
        /// 验证提示
        /// </summary>
        private ErrorProvider _ErrorProvider = new ErrorProvider();
        /// <summary>
        /// 验证属性集合
        /// </summary>
        private Dictionary<Control, Verification> verificationDict;
        /// <summary>
        /// 数据库业务对象属性集合
        /// </summary>
        private Dictionary<Control, DatabaseCommand> databasecommandDict;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        ///  设计器支持所需的方法 - 不要使用代码编辑器修改
        ///  此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.components.Add(this._ErrorProvider);
        }

        #endregion

        /// <summary>
        /// The default constructor passes a null container, so the component is not added to any
        /// container.
        /// </summary>
        public CoreBind()
            : this(null)
        {
        }
        public CoreBind(System.ComponentModel.IContainer container)
        {
            InitializeComponent();

            if (container != null) container.Add(this);

            verificationDict = new Dictionary<Control, Verification>();
            databasecommandDict = new Dictionary<Control, DatabaseCommand>();

        }

        public bool CanExtend(object extendee)
        {

            // Accepts every object. The ProvideProperty attributes limit the added properties to
            // Control.
            return true;
        }
        /// <summary>
        /// 取得验证属性
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        [Description("验证配置")]
        public Verification GetVerification(Control control)
        {
            // Returns null for a control that has no verification. Validate treats that case as
            // passing.
            if (verificationDict.ContainsKey(control)) { return verificationDict[control]; }
            else { return null; }

        }
        /// <summary>
        /// 验证方法
        /// </summary>
        public bool Validate()
        {
            // Every control is checked even after one fails, so each failing control gets its own
            // error shown.
            bool blpass = true;
            foreach (KeyValuePair<Control, Verification> b in verificationDict)
            {
                // Validate(Control) only updates each rule's IsValid. The pass or fail result, and
                // the error display, come from GetIsValid.
                this.Validate(b.Key);
                bool bl = GetIsValid(b.Key);
                if (!bl) { blpass = false; }
            }
            return blpass;
        }
        /// <summary>
        /// 验证方法
        /// </summary>
        /// <param name="ctrl"></param>
        /// <returns></returns>
        private bool Validate(Control ctrl)
        {
            Verification verification = GetVerification(ctrl);
            if (verification == null) { return true; }

            foreach (VerifyRule verifyRule in verification.verifyRules)
            {
                if (verifyRule.ruleType == RuleType.Empty)
                {
                    // An Empty rule fails only on null or "" text. Text that is only spaces
                    // passes.
                    if (string.IsNullOrEmpty(ctrl.Text))
                    {
                        verifyRule.IsValid = false;
                    }
                    else
                    {
                        verifyRule.IsValid = true;
                    }
                }
                else if (verifyRule.ruleType == RuleType.MaxLength)
                {

                    // Compares the trimmed length. With Maxlength 10, ten characters pass and eleven
                    // fail.
                    if (ctrl.Text.Trim().Length > verifyRule.Maxlength)
                    {
                        verifyRule.IsValid = false;
                    }
                    else
                    {
                        verifyRule.IsValid = true;
                    }
                }
                else if (verifyRule.ruleType == RuleType.MaxMin)
                {
                    // Text that does not parse stays 0. With Min 1 and Max 100, "abc" fails and
                    // "50" passes. With Min 0, "abc" passes.
                    int tempInt = 0;
                    Int32.TryParse(ctrl.Text, out tempInt);
                    if (tempInt >= verifyRule.Min && tempInt <= verifyRule.Max)
                    {
                        verifyRule.IsValid = true;
                    }
                    else
                    {
                        verifyRule.IsValid = false;
                    }

                }
                else if (verifyRule.ruleType == RuleType.Regex)
                {
                    // Regex.Match succeeds on a match anywhere in the text unless the pattern is
                    // anchored. The pattern \d passes on "a1".
                    Match tempMatch = Regex.Match(ctrl.Text, verifyRule.Regex);
                    verifyRule.IsValid = tempMatch.Success;

                }
                else if (verifyRule.ruleType == RuleType.Custom)
                {
                    // This code does not set IsValid for a custom rule. Its value is whatever the
                    // invoked method leaves.
                    CustomValidationEventArgs args = new CustomValidationEventArgs(ctrl, verifyRule);
                    verifyRule.OnCustomValidationMethod(args);
                }
            }
            return true;
        }
        /// <summary>
        /// 验证方法
        /// </summary>
        /// <param name="ctrl"></param>
        /// <returns></returns>
        private bool GetIsValid(Control ctrl)
        {
            Verification verification = GetVerification(ctrl);
            if (verification == null) { return true; }

            StringBuilder messages = new StringBuilder();
            bool isValid = true;
            foreach (VerifyRule verifyRule in verification.verifyRules)
            {
                if (!verifyRule.IsValid)
                {
                    isValid = false;
                    messages.Append(verifyRule.errorMessage);
                    messages.Append(Environment.NewLine);
                }
            }
            // The error text is cleared when the trimmed messages are empty. If every failed rule
            // has an empty errorMessage, no error is shown, yet the method still returns false.
            if (string.IsNullOrEmpty(messages.ToString().Trim()))
            {

                _ErrorProvider.SetError(ctrl, null);
            }
            else
            {

                _ErrorProvider.SetError(ctrl, messages.ToString());
            }


            return isValid;

        }
        /// <summary>
        /// 设置验证方法
        /// </summary>
        /// <param name="control"></param>
        /// <param name="selection"></param>
        public void SetVerification(Control control, Verification selection)
        {
            // A second call for the same control replaces the earlier value. Passing null stores
            // an entry that GetVerification returns as null.
            if (verificationDict.ContainsKey(control))
                verificationDict[control] = selection;
            else
                verificationDict.Add(control, selection);
        }
        /// <summary>
        /// 取得数据库操作方法
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        [Description("数据操作命令配置")]
        public DatabaseCommand GetDatabasecommand(Control control)
        {
            if (databasecommandDict.ContainsKey(control)) { return databasecommandDict[control]; }
            else { return null; }
        }
        /// <summary>
        /// 设置数据库操作方法
        /// </summary>
        /// <param name="control"></param>
        /// <param name="selection"></param>
        public void SetDatabasecommand(Control control, DatabaseCommand selection)
        {
            // Works the same way as SetVerification, on the database command dictionary.
            if (databasecommandDict.ContainsKey(control))
                databasecommandDict[control] = selection;
            else
                databasecommandDict.Add(control, selection);
        }

    }
}
