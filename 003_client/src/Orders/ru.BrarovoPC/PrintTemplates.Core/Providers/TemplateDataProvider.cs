/*
 * Shared base for report data providers. It keeps each record list with its properties in
 * Containers, and each pair becomes one model when a subclass runs ConvertToModels.
 */
using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    public abstract class TemplateDataProvider<TRecord, TProperties> : ITemplateDataProvider
        where TRecord : class
        where TProperties : class
    {
        public abstract List<IModelTemplate> ConvertToModels();

        protected TemplateDataProvider(List<TRecord> items, TProperties properties)
        {
            // Only a pair where both parts are non-null is stored, so the constructor leaves
            // ModelCount at 0 or 1. Keys are list references, so two different lists with the same
            // contents are kept as separate entries.
            Containers = new Dictionary<List<TRecord>, TProperties>();
            if (items != null && properties != null)
            {
                Containers.Add(items, properties);
            }
        }

        protected Dictionary<List<TRecord>, TProperties> Containers { get; set; }

        public int ModelCount
        {
            get { return Containers.Count; }
        }
    }
}
