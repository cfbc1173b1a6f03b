/*
 * Derives a Guid from an endpoint by XOR-folding its serialized socket-address bytes into 16
 * bytes, so equal addresses give equal Guids.
 */
using System;
using System.Net;

namespace Allevia.Extensions
{
    public static class EndPointExtensions
    {
        public static Guid ToGuid(this EndPoint endPoint)
        {
            var address = endPoint.Serialize();
            var data = new byte[16];
            for (int i = 0; i < address.Size; i++)
            {
                data[i % data.Length] ^= address[i];
            }
            return new Guid(data);
        }
    }
}
