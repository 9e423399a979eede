using System;

namespace Valberio.Equipment.SMD4Api
{
	/// <summary>
	/// Associates a symbol of measurement with a property of a class
	/// </summary>
	public class UnitSymbolAttribute : Attribute 
    {
        public string Symbol { get; private set; }

        public UnitSymbolAttribute(string symbol)
        {
            this.Symbol = symbol;
        }
	}
}
