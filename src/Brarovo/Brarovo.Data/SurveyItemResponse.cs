using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Ответ гостя на вопрос опроса о доставке
    /// </summary>
    [DataClass("SurveyItemResponse")]
    public class SurveyItemResponse
    {
        protected SurveyItemResponse()
        {
        }
    }
}
