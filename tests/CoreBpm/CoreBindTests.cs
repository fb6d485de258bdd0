/*
 * Checks CoreBind, which keeps a Verification holding a list of VerifyRule for each control.
 * Validate runs every rule of every registered control against that control's Text, stores each
 * rule's result in its IsValid flag, and returns false if any rule fails.
 */
using System.Linq;
using System.Windows.Forms;
using CoreBpm.Utility.Control;
using Xunit;

namespace Enterprise.Tests.CoreBpm
{
    public class CoreBindTests
    {
        /// <summary>
        /// Wraps the given rules in the Verification shape that SetVerification takes.
        /// </summary>
        private static Verification Rules(params VerifyRule[] rules)
        {
            return new Verification { verifyRules = rules.ToList() };
        }

        [Fact]
        public void ValidateChecksEveryRuleOfEveryControl()
        {
            CoreBind bind = new CoreBind();
            TextBox name = new TextBox(), age = new TextBox(), code = new TextBox(), other = new TextBox();
            VerifyRule empty = new VerifyRule { ruleType = RuleType.Empty, errorMessage = "请输入非空值。" };
            VerifyRule length = new VerifyRule { ruleType = RuleType.MaxLength, Maxlength = 3 };
            VerifyRule range = new VerifyRule { ruleType = RuleType.MaxMin, Min = 1, Max = 10 };
            VerifyRule regex = new VerifyRule { ruleType = RuleType.Regex, Regex = @"\d+" };
            VerifyRule custom = new VerifyRule { ruleType = RuleType.Custom };
            // A custom rule decides through its handler, where the sender is the control being
            // checked and e.IsValid sets the outcome.
            custom.CustomValidationMethod += (sender, e) => e.IsValid = ((Control)sender).Text == "ok";
            bind.SetVerification(name, Rules(empty, length));
            bind.SetVerification(age, Rules(range));
            bind.SetVerification(code, Rules(regex));
            bind.SetVerification(other, Rules(custom));

            name.Text = "abc"; age.Text = "10"; code.Text = "x12"; other.Text = "ok";
            Assert.True(bind.Validate());

            // All four checks fail in this pass, and every flag ends up false, so Validate goes on
            // past the first failure.
            name.Text = ""; age.Text = "abc"; code.Text = "xyz"; other.Text = "no";
            Assert.False(bind.Validate());
            Assert.False(empty.IsValid);
            Assert.False(range.IsValid);
            Assert.False(regex.IsValid);
            Assert.False(custom.IsValid);

            // "abcd" is not empty but is longer than 3, so only the length rule fails. "1" sits on
            // the lower bound of 1..10 and passes, as "10" did on the upper bound in the first
            // pass.
            name.Text = "abcd"; age.Text = "1"; code.Text = "7"; other.Text = "ok";
            Assert.False(bind.Validate());
            Assert.True(empty.IsValid);
            Assert.False(length.IsValid);
            Assert.True(range.IsValid && regex.IsValid && custom.IsValid);
        }

        [Fact]
        public void ControlsWithoutRulesPass()
        {
            CoreBind bind = new CoreBind();
            TextBox box = new TextBox();
            // A null Verification counts as no rules, and a control that was never registered
            // returns null.
            bind.SetVerification(box, null);
            Assert.True(bind.Validate());
            Assert.Null(bind.GetVerification(new TextBox()));
        }
    }
}
