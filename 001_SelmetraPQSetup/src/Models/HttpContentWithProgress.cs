/*
 * Wraps a readable stream as HTTP request content. The stream is copied to the outgoing stream in
 * 4096-byte chunks, and after each write the progress callback gets the chunk number and the
 * expected chunk count. TryComputeLength reports the source length up front, so the source stream
 * must support Length.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace Selmetra.PQSetup.Models
{
    class HttpContentWithProgress : HttpContent
    {
        private readonly Action<int, int> updateProgressBar;
        private readonly Stream content;

        public HttpContentWithProgress(Stream stream, Action<int, int> updateProgressBar)
        {
            this.content = stream;
            this.updateProgressBar = updateProgressBar;
        }


        protected override async Task SerializeToStreamAsync(Stream stream, TransportContext context)
        {
            const int bufferSize = 4096;
            // Rounded up, so a 10000-byte stream gives 3 segments for its 3 writes and a file
            // under 4096 bytes gives 1.
            int segments = Convert.ToInt32((content.Length + bufferSize - 1) / bufferSize);
            var buffer = new byte[bufferSize];

            int segment = 0;
            int read;

            while ((read = content.Read(buffer, 0, buffer.Length)) > 0)
            {
                await stream.WriteAsync(buffer, 0, read);
                segment += 1;
                updateProgressBar.Invoke(segment, segments);
            }

            // Once the expected count is reached, (-1, 1) is sent as a completion signal. An empty
            // stream gives segments 0, so this is the only call it gets.
            if (segment >= segments)
                updateProgressBar.Invoke(-1, 1);
        }

        protected override bool TryComputeLength(out long length)
        {
            length = content.Length;
            return true;
        }


    }
}
