/*
 * Declares an empty model type that only runs the parameterless BaseModel constructor.
 */
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.HistoryExportationModule.ViewModel
{
    public class FileFormat : BaseModel
    {
        public FileFormat()
            : base()
        {

        }

    }


}
