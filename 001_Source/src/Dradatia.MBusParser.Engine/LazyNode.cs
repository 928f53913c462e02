using System;
using System.Collections.Generic;

namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    ///    !!!INTERNAL!!! DON'T USE THIS FROM OUTSIDE THE PARSERENGINE
    ///    Coz: a lazy node is parsed only once accessded
    ///    this means, that Interpreted doesn't behave as usual
    /// </summary>
    internal class LazyNode : Node
    {
        /// <summary>
        /// Called at most once per node in the usual case; the result is cached in _Interpreted.
        /// </summary>
        private System.Func<System.Collections.Generic.List<byte>, string> InterpretationFunc { get; }

        private string _Interpreted = string.Empty;
        public override string Interpreted
        {
            get
            {
                // An empty string marks "not yet computed", so a function that returns an empty
                // string runs again on every read.
                if (_Interpreted == string.Empty)
                    if (InterpretationFunc != null)
                        _Interpreted = InterpretationFunc(RawDataRelevant);

                return _Interpreted;
            }
            set
            {
                // A node with an interpretation function refuses assignment, so the lazily
                // computed text cannot be replaced from outside.
                if (InterpretationFunc != null)
                    throw new ParserNotSupportedException("Not allowed to override Interpretation of nodes with InterpretationFunc");

                _Interpreted = value;
            }
        }

        /// <summary>
        /// lazyBytes is only stored here and runs against RawDataRelevant as it is on the first
        /// read of Interpreted.
        /// </summary>
        public LazyNode(Node parentNode, string id, string name, int posStart, int posLen, string dissectDescription, System.Func<List<byte>, string> lazyBytes, int lazyOffset) : base(parentNode, id, name, posStart, posLen, dissectDescription, lazyOffset)
        {
            InterpretationFunc = lazyBytes;
        }
    }
}
