/*
 * Deletes the local entity cache file as part of an application restart, and only when the entity
 * manager is an RMSEntityManager.
 */
using System.Windows.Forms;

using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.Framework.Core;
using Brarovo.Framework.Common;
using Brarovo.Framework.UI;
using Brarovo.Framework.UI.Common;
using Brarovo.Framework.UI.Common.Controls;
using Brarovo.UI.Common.Managers;
using Brarovo.UI.Common.Win32;
using Brarovo.Windows.Forms.Helper;

using SettingsType = Brarovo.Data.SystemProfile.ConfigurationParameterTypes;
using Brarovo.UI.Properties;

namespace Brarovo.UI {
	public class EntitiesCacheCleaner {
		public void Clear() {
			// Any other manager makes Clear throw BrarovoException before a restart is requested.
			var entityManager = EntityManager.INSTANCE as RMSEntityManager;
			if ( entityManager == null ) {
				throw new BrarovoException( "Incorrect entity manager. Unable to delete entities cache." );
			}

			AppManager.Instance.Restart( Resources.SystemSettingsClearCacheWarning, () => {
				// This delete runs as the action handed to Restart. It is skipped when the file
				// does not exist, so a missing cache is not an error.
				if ( System.IO.File.Exists( entityManager.CacheFilePath ) ) {
					System.IO.File.Delete( entityManager.CacheFilePath );
				}
			}, true );
		}
	}
}
