/*
 * Lets XML nodes report the file name and line they came from.
 */
namespace SourceInfo
{
  internal interface ConfigNodeInfo
  {
    string Filename { get; }

    int LineNumber { get; }
  }
}
