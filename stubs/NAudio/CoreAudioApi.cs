// Stand-in for the part of NAudio.CoreAudioApi that ClapTo calls. The real NAudio reaches the
// Windows audio device through COM, which Mono on Linux lacks, and these machines have no
// microphone. Here the default capture device is the 16-bit PCM WAV file named by the
// environment variable CLAPTO_MIC (none set: silence), played in real time from the first
// read of the meter.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace NAudio.CoreAudioApi
{
    public enum DataFlow { Capture }

    public enum Role { Multimedia }

    public class MMDeviceEnumerator
    {
        /// <summary>
        /// This stub ignores both arguments, while NAudio uses them to pick the endpoint.
        /// </summary>
        public MMDevice GetDefaultAudioEndpoint(DataFlow dataFlow, Role role)
        {
            return new MMDevice(Environment.GetEnvironmentVariable("CLAPTO_MIC"));
        }
    }

    public class MMDevice
    {
        public AudioEndpointVolume AudioEndpointVolume { get; }
        public AudioMeterInformation AudioMeterInformation { get; }

        internal MMDevice(string i_wavPath)
        {
            AudioEndpointVolume = new AudioEndpointVolume();
            AudioMeterInformation = new AudioMeterInformation(i_wavPath, AudioEndpointVolume);
        }
    }

    /// <summary>
    /// In this stub, setting these only stores the value; in NAudio it changes the device in
    /// Windows.
    /// </summary>
    public class AudioEndpointVolume
    {
        public bool Mute { get; set; }
        // The microphone boost, 0 to 1
        public float MasterVolumeLevelScalar { get; set; } = 1.0f;
    }

    public class AudioMeterInformation
    {
        // The samples of all channels, interleaved, and how many of them play in a second
        private short[] samples = new short[0];
        private int samplesPerSecond = 1;
        private AudioEndpointVolume volume;
        // Started by the first read; how many samples were read before
        private Stopwatch clock;
        private int played;

        internal AudioMeterInformation(string i_wavPath, AudioEndpointVolume i_volume)
        {
            volume = i_volume;
            if (string.IsNullOrEmpty(i_wavPath))
                return;

            using (BinaryReader reader = new BinaryReader(File.OpenRead(i_wavPath)))
            {
                reader.ReadBytes(12); // "RIFF", its size, "WAVE"
                while (reader.BaseStream.Position < reader.BaseStream.Length)
                {
                    string chunk = Encoding.ASCII.GetString(reader.ReadBytes(4));
                    int size = reader.ReadInt32();
                    byte[] data = reader.ReadBytes(size + (size & 1));
                    if (chunk == "fmt ")
                        samplesPerSecond = BitConverter.ToInt16(data, 2) * BitConverter.ToInt32(data, 4);
                    else if (chunk == "data")
                    {
                        samples = new short[size / 2];
                        Buffer.BlockCopy(data, 0, samples, 0, samples.Length * 2);
                    }
                }
            }
        }

        // The loudest sample played since the previous read, 0 to 1
        public float MasterPeakValue
        {
            get
            {
                if (clock == null)
                    clock = Stopwatch.StartNew();

                int now = (int)Math.Min(samples.Length, clock.Elapsed.TotalSeconds * samplesPerSecond);
                int peak = 0;
                for (; played < now; played++)
                    peak = Math.Max(peak, Math.Abs((int)samples[played]));

                return volume.Mute ? 0 : peak / 32768f * volume.MasterVolumeLevelScalar;
            }
        }
    }
}
