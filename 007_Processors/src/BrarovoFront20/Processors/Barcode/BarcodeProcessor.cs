/*
 * Turns barcode scans from any number of scanner drivers into card-roll events. Configurate builds
 * the driver list from the config: one OPOS driver per scanner name, one COM driver per port, and
 * one keyboard driver if enabled. Attach opens the drivers and Detach closes them, so Configurate
 * must run before Attach. Each scan from any driver is wrapped in a MagnetTrackData and raised
 * through OnCardRollSucceeded. Only OPOS driver errors reach OnCardRollFailed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using log4net;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Framework.Properties;
using Brarovo.Input.Processors.BarcodeDrivers;

namespace Brarovo.Input.Processors
{
    public sealed class BarcodeProcessor: Processor
    {
        private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof (BarcodeProcessor));
        /// <summary>
        /// Filled only by Configurate. Emptied by ClearDrivers after the old drivers have been
        /// closed.
        /// </summary>
        private readonly List<BarcodeDriver> drivers = new List<BarcodeDriver>();

        public override bool CheckIsActive(ICardReaderConfig config)
        {
            // A null list counts as no scanners, so the processor is active when at least one
            // source of any kind is configured.
            return ((config.OPOSBarcodeScanerName != null) && (config.OPOSBarcodeScanerName.Count > 0)) ||
                   ((config.ComBarcodeScanerPort != null) && (config.ComBarcodeScanerPort.Count > 0)) ||
                   (config.UseKeyboardBarcodeScaner);
        }

        public override bool Enabled
        {
            get
            {
                // All returns true for an empty list, so with no drivers Enabled reports true and
                // Attach does nothing.
                return drivers.All(driver => driver.Enabled);
            }
            set
            {
                drivers.ForEach(driver => driver.Enabled = value);
            }
        }

        public override void Attach()
        {
            // Skips only when every driver is already enabled. If just some are open, Open is
            // called on all of them.
            if (Enabled) return;

            Log.Info("Attach");

            foreach (var driver in drivers) 
                driver.Open();
        }

        public override void Configurate([NotNull] ICardReaderConfig config)
        {
            Log.Info("Configurate");

            // Detach runs inside ClearDrivers before the list is dropped, so ports held by a
            // previous configuration are closed first.
            ClearDrivers();

            foreach (string oposBarcodeScanerName in config.OPOSBarcodeScanerName ?? Enumerable.Empty<string>())
            {
                var driver = new BarcodeOPOSDriver(oposBarcodeScanerName);
                driver.BarcodeScanned += driver_BarcodeScanned;
                // Only OPOS drivers are wired to ScanerError. COM and keyboard drivers never raise
                // OnCardRollFailed here.
                driver.ScanerError += driver_ScanerError;
                drivers.Add(driver);
                Log.Info(String.Format("Add Driver {0}", driver.Name));
            }

            foreach (string comBarcodeScanerPort in config.ComBarcodeScanerPort ?? Enumerable.Empty<string>())
            {
                var driver = new BarcodeComDriver(comBarcodeScanerPort);
                driver.BarcodeScanned += driver_BarcodeScanned;
                drivers.Add(driver);
                Log.Info(String.Format("Add Driver COM-port"));
            }

            if (config.UseKeyboardBarcodeScaner)
            {
                // The keyboard driver gets the card reader prefix, suffix and timeout from the
                // config, presumably to tell scanner keystrokes from typing.
                var driver = new BarcodeKeyboardDriver(config.Configured, config.CardReaderPrefix, config.CardReaderSuffix, config.Timeout);
                driver.BarcodeScanned += driver_BarcodeScanned;
                drivers.Add(driver);
                Log.Info(string.Format("Add Driver Keyboard"));
            }
        }

        public override void Detach()
        {
            Log.Info("Detach");

            foreach (var driver in drivers) 
                driver.Close();
        }

        public override void Claim()
        {
            base.Claim();
            Log.Info("Claim");
        }

        public override void Release()
        {
            base.Release();
            Log.Info("Release");
        }

        private void ClearDrivers()
        {
            Detach();
            drivers.Clear();
        }

        private void driver_BarcodeScanned(object sender, string name, string data)
        {
            Log.Info(String.Format("BarcodeScanned - name={0}; data={1}", name, data));
            // The first argument is a tag holding the sender's ToString text as its class. The
            // scanned data is passed in both the second and fourth positions, with the driver's
            // name between them.
            var trackData = new MagnetTrackData(string.Format("<barcode class=\"{0}\"/>", sender), data, name, data);
            this.OnCardRollSucceeded(this, new EventArgs<MagnetTrackData>(trackData));
        }

        private void driver_ScanerError(object sender, string data)
        {
            Log.Error(String.Format("ScanerError - data={0}", data));
            // The raw error text becomes the event payload.
            this.OnCardRollFailed(this, new EventArgs<object>(data));
        }
    }
}
