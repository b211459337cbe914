/*
 * Contract for a source that reports how many items it holds and turns them into print-template
 * models.
 */
using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    public interface ITemplateDataProvider
    {
        /// <summary>
        /// количество элементов в списке
        /// </summary>
        int ModelCount { get; }

        List<IModelTemplate> ConvertToModels();
    }
}
