/*
 * Extends the partial feedback template with a read-only text that picks the Arabic or English
 * wording by current localization.
 */
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.ClientServicesInfrastructure.Models
{
	public partial class ClientFeedbackTemplate : BaseModel
	{
		public string TemplateText
		{
			get
			{
				// Every language other than Arabic gets the English text.
				if (!InfrastructureFacade.Instance.Localization.IsArabic)
                    return TemplateEnglishText;
				return TemplateArabicText;
			}
		}
	}
}
