/*
 * Carries a validation event's sender together with the VerifyRule being checked. IsValid and
 * ErrorMessage read and write straight through to that rule object, so a handler that sets them
 * changes the rule itself and not a copy held by the arguments.
 */
using System;
using System.Windows.Forms;
namespace CoreBpm.Utility.Control
{
    [Serializable]
    public class CustomValidationEventArgs : EventArgs
    {

        private object _sender = null;
        private VerifyRule _ValidationRule = null;



        public CustomValidationEventArgs(object sender, VerifyRule vr)
        {

            _sender = sender;
            _ValidationRule = vr;
        }


        public object Sender
        {
            get
            {
                return _sender;
            }
        }

        public bool IsValid
        {
            get
            {
                return _ValidationRule.IsValid;
            }
            set
            {
                _ValidationRule.IsValid = value;
            }
        }

        public string ErrorMessage
        {
            get
            {
                return _ValidationRule.errorMessage;
            }
            set
            {
                _ValidationRule.errorMessage = value;
            }
        }

        public VerifyRule ValidationRule
        {
            get
            {
                return _ValidationRule;
            }
        }

    }
}
