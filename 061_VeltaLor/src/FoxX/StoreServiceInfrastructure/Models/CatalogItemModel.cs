/*
 * Store item model that adds IsTrial, which is true only when a registration model exists and
 * reports a trial.
 */
namespace VeltaLor.FoxX.StoreServiceInfrastructure.Models
{
    public class CatalogItemModel : StoreItemModel
    {
        public bool IsTrial
        {
            get
            {
                return RegisterationModel != null && RegisterationModel.IsTrial;
            }
        }

    }
}
