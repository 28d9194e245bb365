/*
 * Walks the BLOCKS section's code/value pairs once, in order, as a small state machine. Outside a
 * block, pairs are ignored; from a BLOCK pair until the next group 0, codes 2, 8, 10, 20 and 30
 * fill the block's header; after that, each group 0 opens a new entity list. A named block is
 * stored at ENDBLK.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DXFReader.BLOCKS
{
    /// <summary>
    /// The blocks of the BLOCKS section by name. GetBlocks splits the section's code/value pairs
    /// at "0 BLOCK" and "0 ENDBLK"; each entity inside a block goes to DXFBlockElement.ReadBlockData
    /// as its own list of pairs.
    /// </summary>
    public class DXFBlockAssemble
    {
        /// <summary>
        /// When two blocks share a name, only the first one read is kept.
        /// </summary>
        private Dictionary<string, DXFBlockElement> blocks = new Dictionary<string, DXFBlockElement>();

        /// <summary>
        /// The drawing's layers, handed to each block for colours given by layer.
        /// </summary>
        public List<DXFLayer> LayerList = new List<DXFLayer>();

        public Dictionary<string, DXFBlockElement> Blocks
        {
            get { return blocks; }
            set { blocks = value; }
        }

        public void GetBlocks(List<string[]> pairs)
        {
            // block is null outside BLOCK…ENDBLK, and entity is null in the header and outside
            // blocks, so pairs there are dropped.
            DXFBlockElement block = null;
            List<string[]> entity = null;
            bool inHeader = false;
            foreach (string[] pair in pairs)
            {
                if (pair[0] == "0")
                {
                    // A group 0 ends the entity before it.
                    if (block != null && entity != null)
                        block.ReadBlockData(entity);
                    entity = null;
                    if (pair[1] == "BLOCK")
                    {
                        block = new DXFBlockElement();
                        if (LayerList != null)
                            block.LayerList = LayerList;
                        inHeader = true;
                        continue;
                    }
                    if (pair[1] == "ENDBLK")
                    {
                        // A block without a code 2 name is discarded here.
                        if (block != null && block.BlockName != null && !blocks.ContainsKey(block.BlockName))
                            blocks.Add(block.BlockName, block);
                        block = null;
                        inHeader = false;
                        continue;
                    }
                    inHeader = false;
                    if (block != null)
                        entity = new List<string[]>();
                }
                if (inHeader && block != null)
                {
                    switch (pair[0])
                    {
                        case "2":
                            block.BlockName = pair[1];
                            break;
                        case "8":
                            block.LayerName = pair[1];
                            break;
                        case "10":
                            // Text that is not a number throws a FormatException, which ends the
                            // whole read.
                            block.BasePosition.X = Convert.ToDouble(pair[1], CultureInfo.InvariantCulture);
                            break;
                        case "20":
                            block.BasePosition.Y = Convert.ToDouble(pair[1], CultureInfo.InvariantCulture);
                            break;
                        case "30":
                            block.BasePosition.Z = Convert.ToDouble(pair[1], CultureInfo.InvariantCulture);
                            break;
                    }
                }
                else if (entity != null)
                {
                    entity.Add(pair);
                }
            }
        }
    }
}
