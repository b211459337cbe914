// Stand-in for Ozeki.Media of the Ozeki VoIP SIP SDK: media handlers, the connector that joins them, the default
// microphone and speaker, and the player of a WAVE stream. There is no audio device: the default devices are silent
// in-memory devices that keep their state, and a player reads its stream but sounds nowhere.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Ozeki.Common;

namespace Ozeki.Media
{
    public enum DeviceType
    {
        Microphone,
        Speaker
    }

    public enum CaptureState
    {
        Stopped,
        Capturing
    }

    public enum PlaybackState
    {
        Stopped,
        Playing
    }

    public abstract class MediaHandler : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }

    public abstract class AudioHandler : MediaHandler
    {
    }

    public class AudioDeviceInfo
    {
        public AudioDeviceInfo(string productName)
        {
            ProductName = productName;
        }

        public string ProductName { get; private set; }
    }

    /// <summary>Соединения источников с приёмниками</summary>
    public class MediaConnector : IDisposable
    {
        readonly List<KeyValuePair<MediaHandler, MediaHandler>> connections = new List<KeyValuePair<MediaHandler, MediaHandler>>();

        /// <summary>
        /// Only records the pair, so no media passes from source to destination, unlike the Ozeki
        /// connector, which sends the source's data to the destination.
        /// </summary>
        public bool Connect(MediaHandler source, MediaHandler destination)
        {
            if (IsConnected(source, destination)) { return false; }
            connections.Add(new KeyValuePair<MediaHandler, MediaHandler>(source, destination));
            return true;
        }

        public bool Disconnect(MediaHandler source, MediaHandler destination)
        {
            return connections.Remove(new KeyValuePair<MediaHandler, MediaHandler>(source, destination));
        }

        public bool IsConnected(MediaHandler source, MediaHandler destination)
        {
            return connections.Contains(new KeyValuePair<MediaHandler, MediaHandler>(source, destination));
        }

        public void Dispose()
        {
            connections.Clear();
        }
    }

    /// <summary>Микрофон по умолчанию: беззвучное устройство в памяти</summary>
    public class Microphone : AudioHandler
    {
        bool disposed;

        Microphone(AudioDeviceInfo deviceInfo)
        {
            DeviceInfo = deviceInfo;
        }

        public static Microphone GetDefaultDevice()
        {
            return new Microphone(new AudioDeviceInfo("Silent microphone"));
        }

        public AudioDeviceInfo DeviceInfo { get; private set; }

        public CaptureState State { get; private set; }

        public bool Muted { get; set; }

        public void Start()
        {
            if (disposed) { throw new MediaException("The microphone is disposed."); }
            State = CaptureState.Capturing;
        }

        public override void Dispose()
        {
            State = CaptureState.Stopped;
            disposed = true;
        }
    }

    /// <summary>Колонки по умолчанию: беззвучное устройство в памяти</summary>
    public class Speaker : AudioHandler
    {
        bool disposed;

        Speaker(AudioDeviceInfo deviceInfo)
        {
            DeviceInfo = deviceInfo;
        }

        public static Speaker GetDefaultDevice()
        {
            return new Speaker(new AudioDeviceInfo("Silent speaker"));
        }

        public AudioDeviceInfo DeviceInfo { get; private set; }

        public PlaybackState State { get; private set; }

        public void Start()
        {
            if (disposed) { throw new MediaException("The speaker is disposed."); }
            State = PlaybackState.Playing;
        }

        public override void Dispose()
        {
            State = PlaybackState.Stopped;
            disposed = true;
        }
    }

    /// <summary>Проигрыватель потока WAVE: читает поток при создании и играет, пока его не остановят</summary>
    public class WaveStreamPlayback : AudioHandler
    {
        /// <summary>
        /// Reads the whole stream and checks the RIFF/WAVE header, but repeat and cacheStream are
        /// ignored and no audio is produced; IsStreaming stays true until Stop or Dispose instead
        /// of ending with the stream.
        /// </summary>
        public WaveStreamPlayback(Stream stream, bool repeat, bool cacheStream)
        {
            if (stream == null) { throw new ArgumentNullException("stream"); }
            byte[] wave;
            using (var data = new MemoryStream())
            {
                stream.CopyTo(data);
                wave = data.ToArray();
            }
            if (wave.Length < 12 || Encoding.ASCII.GetString(wave, 0, 4) != "RIFF" || Encoding.ASCII.GetString(wave, 8, 4) != "WAVE")
            {
                throw new MediaException("The stream is not a WAVE stream.");
            }
        }

        public bool IsStreaming { get; private set; }

        public void Start()
        {
            IsStreaming = true;
        }

        public void Stop()
        {
            IsStreaming = false;
        }

        public override void Dispose()
        {
            IsStreaming = false;
        }
    }
}
