/*
 * Subclasses ListChunk without adding or overriding anything, so it behaves identically.
 */
using System.Runtime.CompilerServices;

namespace ListSerializationHelpers {
	internal class ListChunkHelpers : ListSerialization.ListChunk {
	}
}
