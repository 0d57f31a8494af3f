using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using CDRDATADBLib;
using Xunit;

public class QueryEventsTests
{
    // A connection point container of the kind the query server hands to the event provider.
    class Source : IConnectionPointContainer, IConnectionPoint
    {
        public readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();
        public Guid Found;
        int next = 41;
        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) { Found = riid; ppCP = this; }
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotImplementedException();
        public void Advise(object pUnkSink, out int pdwCookie) { pdwCookie = ++next; Sinks.Add(pdwCookie, pUnkSink); }
        public void Unadvise(int dwCookie) { if (!Sinks.Remove(dwCookie)) throw new ArgumentException("unknown cookie"); }
        public void GetConnectionInterface(out Guid pIID) => throw new NotImplementedException();
        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) => ppCPC = this;
        public void EnumConnections(out IEnumConnections ppEnum) => throw new NotImplementedException();
        public bool Raise(object data)
        {
            var answer = false;
            foreach (DICDRDataQueryEvents sink in new List<object>(Sinks.Values)) answer |= sink.ProcessMatch(data);
            return answer;
        }
    }

    [Fact]
    public void ProcessMatchHandlerIsAdvisedAnsweredAndUnadvisedByItsCookie()
    {
        var source = new Source();
        var provider = new DICDRDataQueryEvents_EventProvider(source);
        object seen = null;
        DICDRDataQueryEvents_ProcessMatchEventHandler handler = d => { seen = d; return true; };
        DICDRDataQueryEvents_ProcessMatchEventHandler other = d => false;

        provider.ProcessMatch += handler;
        provider.ProcessMatch += other;
        Assert.Equal(typeof(DICDRDataQueryEvents).GUID, source.Found);
        Assert.Equal(2, source.Sinks.Count);
        Assert.True(source.Raise("match"));
        Assert.Equal("match", seen);

        provider.ProcessMatch -= handler;
        Assert.Single(source.Sinks);
        Assert.False(source.Raise("next"));
        Assert.Equal("match", seen);

        provider.Dispose();
        Assert.Empty(source.Sinks);
    }
}
