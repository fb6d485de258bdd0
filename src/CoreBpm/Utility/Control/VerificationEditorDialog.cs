/*
 * Edits the VerifyRule list of a Verification through ListEditorDialog. Rules are listed by
 * ruleType, new rules are blank VerifyRule objects, and every change is allowed.
 */
using System.Windows.Forms;

namespace CoreBpm.Utility.Control
{
    /// <summary>
    /// 校验规则编辑对话框：增加、删除、修改 VerifyRule。确定后 verifiCation 为编辑结果。
    /// </summary>
    public class VerificationEditorDialog : ListEditorDialog
    {
        public Verification verifiCation;

        public VerificationEditorDialog(Verification verification)
            : base(verification.verifyRules, "ruleType", () => new VerifyRule(), null)
        {
            verifiCation = verification;
            Text = "校验规则";
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                // On OK, a new Verification is built from the edited list. Otherwise verifiCation
                // still refers to the object passed in.
                verifiCation = new Verification();
                verifiCation.verifyRules = GetItems<VerifyRule>();
                // 没有规则时为 null，编辑器据此清空属性
                if (verifiCation.verifyRules.Count == 0)
                    verifiCation.verifyRules = null;
            }
            base.OnFormClosed(e);
        }
    }
}
