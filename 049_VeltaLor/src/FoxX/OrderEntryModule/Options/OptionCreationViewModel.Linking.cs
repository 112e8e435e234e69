using System.ComponentModel;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.OrderEntryModule.Options
{
    public partial class OptionCreationViewModel
    {
        #region ILinkable Methods
        public BindingList<LinkIdentifiers> GetLinkIdentifiers()
        {
            return new BindingList<LinkIdentifiers> { LinkIdentifiers.Symbol };
        }

        public BaseModel GetLinkingObjectByType(LinkIdentifiers objectType)
        {
            return objectType == LinkIdentifiers.Symbol ? Symbol : null;
        }

        public BaseModel LinkingObject
        {
            set
            {
                if (value is Symbol)
                {
                    Symbol = (Symbol)value;
                    OnPropertyChanged("Symbol");
                }
            }
        }
        #endregion
    }
}
