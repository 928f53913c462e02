using System;
using System.Collections.Generic;
using System.Linq;

namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// One byte range of a telegram. Positions are relative to the data of the parent node.
    /// A constructed node is not attached to its parent: callers add it with <see cref="AddChild"/>.
    /// </summary>
    public class Node
    {
        /// <summary>
        /// Null until RawDataRelevant is set; then it holds this node's own bytes, such as
        /// decrypted data.
        /// </summary>
        private List<byte> _Data;

        public Node Parent { get; }

        /// <summary>
        /// The root of the tree this node belongs to
        /// </summary>
        public NodeTelegram Telegram => Parent == null ? this as NodeTelegram : Parent.Telegram;

        public List<Node> Children { get; } = new List<Node>();

        public string NodeId { get; }

        public string Description { get; set; }

        public string DataDescription { get; }

        public object Value { get; set; }

        public virtual string Interpreted { get; set; } = "";

        public NodeRemark Remark { get; set; }

        public int StartPos { get; }

        public int Length { get; set; }

        public int LengthOriginal { get; }

        /// <summary>
        /// Example: a node at 3 under a parent at absolute 10 starts at 13.
        /// </summary>
        public int AbsStartPos => Parent == null ? StartPos : Parent.AbsStartPos + StartPos;

        /// <summary>
        /// All bytes of the telegram
        /// </summary>
        public List<byte> RawDataComplete => new List<byte>(Telegram._Data);

        /// <summary>
        /// The bytes of this node. Setting them (e.g. decrypted data) replaces the bytes that children see and sets the length.
        /// </summary>
        public List<byte> RawDataRelevant
        {
            // Builds a new list on every read, so changes to it do not reach the node.
            get => Enumerable.Range(0, Length).Select(ByteAt).ToList();
            set
            {
                // Copied, so later changes to the caller's list are not seen.
                _Data = new List<byte>(value);
                Length = _Data.Count;
            }
        }

        /// <summary>
        /// A byte past the end of this node's own bytes is read on in the parent's bytes.
        /// </summary>
        private byte ByteAt(int index) => _Data != null && (Parent == null || index < _Data.Count) ? _Data[index] : Parent.ByteAt(StartPos + index);

        /// <summary>
        /// The end of the furthest child, not a sum: children 0+4 and 2+1 give 4.
        /// </summary>
        public int NextFreeChildStartPos => Children.Count == 0 ? 0 : Children.Max(c => c.StartPos + c.Length);

        /// <summary>
        /// Negative when children added with AddChild reach past Length.
        /// </summary>
        public int RemainingFreeLength => Length - NextFreeChildStartPos;

        /// <param name="childId">ordinal of the node among its siblings</param>
        /// <param name="remark">remark shown with the node, as callers otherwise set <see cref="Remark"/></param>
        public Node(Node parent, string nodeId, string description, int startPos, int length, string dataDescription = "", string interpreted = "", int childId = 0, NodeRemark remark = null)
        {
            Parent = parent;
            NodeId = nodeId;
            Description = description;
            StartPos = startPos;
            Length = length;
            // Keeps the constructor's length after AttachChild, RawDataRelevant or Trim change
            // Length.
            LengthOriginal = length;
            DataDescription = dataDescription;
            Interpreted = interpreted;
            Remark = remark;
        }

        public Node(Node parent, string nodeId, string description, int startPos, int length, string dataDescription, int childId)
            : this(parent, nodeId, description, startPos, length, dataDescription, "", childId)
        {
        }

        public void AddChild(Node child)
        {
            Children.Add(child);
            // The record is registered when the node is added, so its data must be set before
            // that. The record list follows the order in which nodes are added; records without
            // data or with NoValue are left out.
            if (child is NodeDataRecord record && record.DataRecord.Data != null && record.DataRecord.Data.Value.Error != MbusTypeError.NoValue)
                Telegram.MbusData.DataRecords.Add(record.DataRecord);
        }

        public Node CreateChildNode(string id, string description, int length, string dataDescription = "", string interpreted = "")
        {
            return AttachChild(new Node(this, NodeId + "." + id, description, NextFreeChildStartPos, length, dataDescription, interpreted, Children.Count));
        }

        /// <summary>
        /// Creates a child whose interpretation is made from its bytes; callers may still set it afterwards
        /// </summary>
        public Node CreateChildNode(string id, string description, int length, string dataDescription, Func<List<byte>, string> interpretationFunc)
        {
            Node child = CreateChildNode(id, description, length, dataDescription);
            child.Interpreted = interpretationFunc(child.RawDataRelevant);
            return child;
        }

        private Node AttachChild(Node child)
        {
            // Grows only this node, never its parent. Example: Length 3 and a child at 2 with
            // length 4 give 6.
            Length = Math.Max(Length, child.StartPos + child.Length);
            AddChild(child);
            return child;
        }

        /// <summary>
        /// Searches the whole telegram tree for a node
        /// </summary>
        /// <returns>The node or null</returns>
        public Node this[string nodeId] => Telegram.Find(nodeId);

        /// <summary>
        /// Searches depth first in child order; with a duplicate id the first match wins.
        /// </summary>
        private Node Find(string nodeId) => NodeId == nodeId ? this : Children.Select(c => c.Find(nodeId)).FirstOrDefault(n => n != null);
    }
}
