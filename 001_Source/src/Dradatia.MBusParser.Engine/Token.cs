/*
 * Holds a copy of the bytes from StartPos up to, but not including, EndPos, plus a flag that
 * tokenizers set when they recognize a frame.
 */
using System;
using Dradatia.MBusParser.Engine.Extensions.Array;

namespace Dradatia.MBusParser.Engine
{
    public class Token
    {

        public byte[] Data { get; set; }
        public bool isValid { get; set; } = false;
        public Token(byte[] bytData, int StartPos, int EndPos)
        {
            var Len = EndPos - StartPos;
            Data = new byte[Len];
            Array.Copy(bytData, StartPos, Data, 0, Len);
        }
    }
}
