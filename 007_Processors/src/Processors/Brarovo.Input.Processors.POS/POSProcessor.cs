/*
 * Connects a magnetic stripe reader to the Processor pipeline: Configurate stores the service
 * object name from the config, Attach activates the reader with that name and subscribes to its
 * swipes, and Detach reverses both steps. Each swipe that carries tracks becomes a MagnetTrackData
 * reported through OnCardRollSucceeded.
 */
namespace Brarovo.Input.Processors
{
    using System.Collections.Generic;
    using Brarovo.Framework.Common;
    using Brarovo.Framework.Common.CardProcessor;
    using Brarovo.Framework.POS;
    using Brarovo.Framework.Properties;

    /// <summary> Внешни карт-ридер
    /// 
    /// </summary>
    public sealed class POSProcessor : Processor
    {
        #region Fields

        /// <summary>
        /// Set by Configurate and read by Attach, so Configurate must run before Attach.
        /// </summary>
        private string serviceObjectName;

        #endregion

        #region Overrides

        public override bool CheckIsActive(ICardReaderConfig config)
        {
            return config.IsPOSCardReader;
        }

        public override void Attach()
        {
            MagneticStripeReader.Activate(serviceObjectName);
            MagneticStripeReader.CardSlided += MagneticStripeReader_CardSlided;
        }

        public override void Detach()
        {
            MagneticStripeReader.CardSlided -= MagneticStripeReader_CardSlided;
            MagneticStripeReader.Deactivate();
        }

        public override void Configurate(ICardReaderConfig config)
        {
            // The cast throws InvalidCastException if config does not implement
            // IPOSCardReaderConfig.
            serviceObjectName = ((IPOSCardReaderConfig)config).ServiceObjectName;
        }

        private void MagneticStripeReader_CardSlided(List<string> tracks)
        {
            // An empty track list raises no event.
            if (tracks.Count > 0)
            {
                var track = new MagnetTrackData(tracks[0], tracks[1], tracks[2]);
                OnCardRollSucceeded(this, new EventArgs<MagnetTrackData>(track));
            }
        }

        #endregion
    }
}
