using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;

namespace VeltaLor.FoxX.ClientServicesInfrastructure.Models
{
    public partial class ClientFeedbackTemplate
    {
        public string TemplateEnglishText { get; set; }

        public string TemplateArabicText { get; set; }

        public TemplateFeedbackType TemplateType { get; set; }
    }
}
