/*
 * Subclasses StreamChunk without adding or overriding anything, so it behaves identically.
 */
using System.Runtime.CompilerServices;

namespace StreamChunkHelpers {
	internal class ChunkHelpers : Framing.StreamChunk {
	}
}
