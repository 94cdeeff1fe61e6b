/*
 * Event data that carries a single Uri, set once in the constructor.
 */
using System;

namespace Zalrilia.Apis.Data
{
    public class UriEventArgs : EventArgs
    {
        public UriEventArgs(Uri uri)
        {
            this.Uri = uri;
        }

        public Uri Uri { get; private set; }
    }
}
