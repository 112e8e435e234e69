/*
 * Wraps an Operand value for condition building and gives it a display name, which ToString also
 * returns. NONE and any other unlisted value show as empty text; AND and OR show localized text
 * from the infrastructure resource file.
 */
using System;
using VeltaLor.Infrastructure.DataStructures;

namespace VeltaLor.Infrastructure.ConditionBuilding
{
    [Serializable]
    public class OperandType
    {
        private Operand _operand;


        public string DisplayName
        {
            get
            {
                switch (Operand)
                {
                    case Operand.NONE:
                        return "";
                    case Operand.AND:
                        // The resource is looked up on every read, so the text follows the current
                        // localization.
                        return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.Infrastructure.Resources.Resources", "And");
                    case Operand.OR:
                        return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.Infrastructure.Resources.Resources", "Or"); 
                    default:
                        return "";
                }
            }
        }

        public Operand Operand
        {
            get { return _operand; }
            set { _operand = value; }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
