/*
 * Holds a layout name and a symbol, both fixed by the constructor and read-only from outside; the
 * debugger steps over the property accessors.
 */
namespace LorlaLia.Optimize {
  using System.Diagnostics;
  using LorlaLia.Optimize.Interfaces;

  public class PieceLayoutInfo : IPieceLayoutInfo {

    public PieceLayoutInfo(string layoutName, string symbol) {
      LayoutName = layoutName;
      Symbol = symbol;
    }

    public string LayoutName {
      [DebuggerStepThrough]
      get;
      [DebuggerStepThrough]
      private set;
    }

    public string Symbol {
      [DebuggerStepThrough]
      get;
      [DebuggerStepThrough]
      private set;
    }
  }
}
