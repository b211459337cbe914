/*
 * Couples a template package with its creator and builds the matching data provider only when it
 * is first needed.
 */
using System;
using Brarovo.Framework.Common;
using Brarovo.UI.PrintTemplates.Core.Interfaces;
using Brarovo.UI.PrintTemplates.Core.Providers;

namespace Brarovo.UI.PrintTemplates.Core
{
    /// <summary>
    /// Данные по шаблону и провайдер данных для этого шаблона
    /// </summary>
    public class TemplatePresenterData
    {
        /// <summary>
        /// Factory for the provider; it is given this instance, so it can use Package and Creator.
        /// </summary>
        private readonly Func<TemplatePresenterData, ITemplateDataProvider> providerGetter;
        private ITemplateDataProvider provider;

        public TemplatePresenterData(ITemplatePackage package, ITemplateCreator creator,
            Func<TemplatePresenterData, ITemplateDataProvider> providerGetter)
        {
            Package = package;
            Creator = creator;
            this.providerGetter = providerGetter;
        }

        public ITemplateCreator Creator { get; private set; }
        public ITemplatePackage Package { get; private set; }

        public ITemplateDataProvider Provider
        {
            get
            {
                // The factory runs on first access and its result is cached. A null result throws,
                // and because nothing is cached in that case, the factory is tried again on the
                // next access.
                if (provider == null)
                {
                    provider = providerGetter(this);
                    if (provider == null)
                        throw new BrarovoException("Provider can't be null");
                }
                return provider;
            }
        } 

        public override string ToString()
        {
            return Package.Name;
        }
    }
}
