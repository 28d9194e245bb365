  
  namespace DXFReader
  {
      public partial class DXFWritter
      {
      }
  }
