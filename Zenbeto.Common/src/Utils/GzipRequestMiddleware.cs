/*
 * ASP.NET Core middleware that replaces the request body with a decompressing stream when
 * Content-Encoding is gzip or deflate, so later handlers read plain bytes. When the server exposes
 * a maximum body size, the whole body is decompressed into memory first and answered with 400 once
 * the decompressed size would pass that limit; otherwise decompression happens lazily as the next
 * middleware reads.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;

namespace Zenbeto.Common.Utils
{
    public class GzipRequestMiddleware
    {
        private readonly RequestDelegate _next;
        const string CONTENT_ENCODING_HEADER = "Content-Encoding";
        const string CONTENT_ENCODING_GZIP = "gzip";
        const string CONTENT_ENCODING_DEFLATE = "deflate";

        public GzipRequestMiddleware(RequestDelegate next)
        {
            _next = next ?? throw new ArgumentNullException(nameof(next));
        }

        public async Task Invoke(HttpContext context)
        {
            // A value such as "gzip, deflate" or "GZIP" does not match, and the body is passed on
            // unchanged.
            if (!context.Request.Headers.Keys.Contains(CONTENT_ENCODING_HEADER)
                || (context.Request.Headers[CONTENT_ENCODING_HEADER] != CONTENT_ENCODING_GZIP
                    && context.Request.Headers[CONTENT_ENCODING_HEADER] != CONTENT_ENCODING_DEFLATE))
            {
                await _next(context);
                return;
            }
            // This checks only the compressed length; a request without Content-Length compares
            // false and continues.
            if (context.Request.ContentLength > 2000000)
            {
                context.Response.StatusCode = StatusCodes.Status400BadRequest;
                await context.Response.WriteAsync("Invalid Content Length");
                return;
            }

            Stream stream;
            if (context.Request.Headers[CONTENT_ENCODING_HEADER] == CONTENT_ENCODING_GZIP)
            {
                // leaveOpen true keeps the original request body open when this stream is disposed
                // below.
                stream = new GZipStream(context.Request.Body , CompressionMode.Decompress, true);
            }
            else
            {
                stream = new DeflateStream(context.Request.Body, CompressionMode.Decompress, true);
            }

            long? maxBodySize = context.Features.Get<IHttpMaxRequestBodySizeFeature>()?.MaxRequestBodySize;
            if (maxBodySize.HasValue)
            {
                var decompressed = new MemoryStream();
                var chunk = new byte[81920];
                int read;
                using (stream)
                {
                    while ((read = await stream.ReadAsync(chunk, 0, chunk.Length)) > 0)
                    {
                        // Example with a limit of 1,000,000: after twelve full chunks 983,040
                        // bytes are held, and the next 81,920-byte read would reach 1,064,960, so
                        // the request is rejected before that chunk is written.
                        if (decompressed.Length + read > maxBodySize.Value)
                        {
                            context.Response.StatusCode = StatusCodes.Status400BadRequest;
                            await context.Response.WriteAsync("Invalid Content Length");
                            return;
                        }
                        decompressed.Write(chunk, 0, read);
                    }
                }
                // Rewound so the next middleware reads from the start.
                decompressed.Position = 0;
                stream = decompressed;
            }
            
            context.Request.Body = stream;
            await _next(context);
        }
    }
}
