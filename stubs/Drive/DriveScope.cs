// Stand-in for the drive: its fast scope. The store names the scope's objects (<Scope command status channels
// timeBase delay file/>: the command and status objects, the first of the four channel-address objects, the time
// base and trigger delay objects, and the id of the scope file). A start command (1 single, 2 auto) written to the
// command object makes the capture ready (status 2), a stop command (0) stops it (status 3). The scope file is
// built when it is asked for: each configured channel (a non-zero address) gets as samples the store's value of the
// object at that address; in single mode the capture then ends. No trigger is evaluated and no captured data is
// sent with the samples.
using System;
using System.Collections.Generic;
using System.Xml;

namespace DriveStandIn
{
    public partial class Drive
    {
        #region Fast scope

        private const int SCOPE_CHANNELS = 4;
        private const int SCOPE_POINTS = 4000;
        private const ushort SCOPE_STOP = 0;
        private const ushort SCOPE_SINGLE = 1;
        private const ushort SCOPE_STATUS_READY = 2;
        private const ushort SCOPE_STATUS_STOPPED = 3;

        /// <summary>Objects of the scope (none: the drive has no scope).</summary>
        private uint scopeCommand;
        private uint scopeStatus;
        private uint scopeChannels;
        private uint scopeTimeBase;
        private uint scopeDelay;
        private string scopeFile;

        private void LoadScope(XmlElement element)
        {
            scopeCommand = Number(element, "command");
            scopeStatus = Number(element, "status");
            scopeChannels = Number(element, "channels");
            scopeTimeBase = Number(element, "timeBase");
            scopeDelay = Number(element, "delay");
            scopeFile = element.GetAttribute("file");
        }

        /// <summary>
        /// After objects are written: a command written to the scope's command object sets its status.
        /// </summary>
        private void OnObjectsWritten(uint address, int count)
        {
            if (scopeFile != null && scopeCommand >= address && scopeCommand < address + count)
            {
                Objects[scopeStatus] = Objects[scopeCommand] == SCOPE_STOP ? SCOPE_STATUS_STOPPED : SCOPE_STATUS_READY;
            }
        }

        /// <summary>
        /// Before a file is uploaded: the scope file of a ready capture is built from the store. Channels count,
        /// points per channel, the four-byte descriptor of each channel (its address twice), the trigger (time base
        /// and delay), no user data, the power-on time, then the samples, channel after channel for each point.
        /// </summary>
        private void OnFileAsked(string id)
        {
            if (scopeFile != id || Objects[scopeStatus] != SCOPE_STATUS_READY)
            {
                return;
            }
            List<ushort> channels = new List<ushort>();
            for (uint i = 0; i < SCOPE_CHANNELS; i++)
            {
                if (Objects[scopeChannels + i] != 0)
                {
                    channels.Add(Objects[scopeChannels + i]);
                }
            }
            if (channels.Count == 0)
            {
                return;
            }
            int points = SCOPE_POINTS / channels.Count;
            List<byte> file = new List<byte> { (byte)channels.Count };
            file.AddRange(Word((uint)points));
            foreach (ushort channel in channels)
            {
                file.AddRange(Word(channel));
                file.AddRange(Word(channel));
            }
            // Trigger: address, physical address, time base (double word), masks, values, operation, delay.
            file.AddRange(new byte[4]);
            file.AddRange(Word(0));
            file.AddRange(Word(Objects[scopeTimeBase]));
            file.AddRange(new byte[9]);
            file.AddRange(Word(Objects[scopeDelay]));
            // User data count (a word: none), time stamps and power-on time.
            file.AddRange(new byte[12]);
            for (int point = 0; point < points; point++)
            {
                foreach (ushort channel in channels)
                {
                    ushort sample;
                    Objects.TryGetValue(channel, out sample);
                    file.AddRange(BitConverter.GetBytes(sample));
                }
            }
            Files[id] = file.ToArray();
            if (Objects[scopeCommand] == SCOPE_SINGLE)
            {
                Objects[scopeCommand] = SCOPE_STOP;
                Objects[scopeStatus] = SCOPE_STATUS_STOPPED;
            }
        }

        #endregion
    }
}
