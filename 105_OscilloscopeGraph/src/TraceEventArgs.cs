/*
 * Event data that names a trace by its channel id and trace id. Both ids are fixed at construction
 * and exposed read-only.
 */
using System;

namespace Oscilloscope.Graph
{
    public class TraceEventArgs : EventArgs
    {
        public TraceEventArgs(string channelId, string traceId)
        {
            this.channelId = channelId;
            this.traceId = traceId;
        }

        private readonly string traceId;

        public string TraceId
        {
            get { return traceId; }
        }

        private readonly string channelId;

        public string ChannelId
        {
            get { return channelId; }
        }
    }
}
