/*
 * These tests drive the event provider for DICDRDataQueryEvents against a fake connection point
 * container that records which interface GUID it was asked for and keeps each advised sink under
 * its cookie. Adding a ProcessMatch handler must advise a sink, and Raise calls ProcessMatch on
 * every sink and combines their answers. The test checks that removing a handler unadvises only
 * that handler's cookie and that Dispose unadvises the rest.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using Xunit;

namespace CDRDATADBLib.Tests
{
    public class QueryEventsTests
    {
        // A connection point container of the kind the query server hands to the event provider.
        private class Source : IConnectionPointContainer, IConnectionPoint
        {
            public readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();
            public Guid Found;
            /// <summary>
            /// Cookies are pre-incremented, so the first Advise hands out 42 and the second 43.
            /// </summary>
            private int m_NextCookie = 41;

            public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
            {
                Found = riid;
                ppCP = this;
            }

            public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
            {
                throw new NotImplementedException();
            }

            public void Advise(object pUnkSink, out int pdwCookie)
            {
                pdwCookie = ++m_NextCookie;
                Sinks.Add(pdwCookie, pUnkSink);
            }

            public void Unadvise(int dwCookie)
            {
                // An unknown or already removed cookie throws, so a provider that unadvises the
                // wrong cookie, or the same one twice, fails the test.
                if (!Sinks.Remove(dwCookie))
                {
                    throw new ArgumentException("unknown cookie");
                }
            }

            public void GetConnectionInterface(out Guid pIID)
            {
                throw new NotImplementedException();
            }

            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
            {
                ppCPC = this;
            }

            public void EnumConnections(out IEnumConnections ppEnum)
            {
                throw new NotImplementedException();
            }

            public bool Raise(object data)
            {
                bool answer = false;
                // Sinks are copied to a list before the loop, so a handler that unadvises during
                // the call cannot break the enumeration; each sink is cast to the events
                // interface.
                foreach (DICDRDataQueryEvents sink in new List<object>(Sinks.Values))
                {
                    // The non-short-circuit OR calls every sink, so true from the first handler
                    // and false from the second still gives true.
                    answer |= sink.ProcessMatch(data);
                }
                return answer;
            }
        }

        [Fact]
        public void ProcessMatchHandlerIsAdvisedAnsweredAndUnadvisedByItsCookie()
        {
            Source source = new Source();
            DICDRDataQueryEvents_EventProvider provider = new DICDRDataQueryEvents_EventProvider(source);
            object seen = null;
            DICDRDataQueryEvents_ProcessMatchEventHandler handler = matchData =>
            {
                seen = matchData;
                return true;
            };
            DICDRDataQueryEvents_ProcessMatchEventHandler other = matchData =>
            {
                return false;
            };

            provider.ProcessMatch += handler;
            provider.ProcessMatch += other;
            Assert.Equal(typeof(DICDRDataQueryEvents).GUID, source.Found);
            Assert.Equal(2, source.Sinks.Count);
            Assert.True(source.Raise("match"));
            Assert.Equal("match", seen);

            provider.ProcessMatch -= handler;
            Assert.Single(source.Sinks);
            // Only the handler that returns false is left, and seen keeps "match", which shows the
            // removed handler was not called.
            Assert.False(source.Raise("next"));
            Assert.Equal("match", seen);

            provider.Dispose();
            Assert.Empty(source.Sinks);
        }
    }
}
