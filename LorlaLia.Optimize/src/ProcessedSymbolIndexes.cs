/*
 * Maps string keys to symbol indexes, so a caller can record which symbols were processed and look
 * up the index given to each. It wraps a Dictionary and adds no rules of its own.
 */
using System.Collections.Generic;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class ProcessedSymbolIndexes : IProcessedSymbolIndexes
    {
        private readonly Dictionary<string, int> _processedSymbolIndexes;

        public ProcessedSymbolIndexes()
        {
            _processedSymbolIndexes = new Dictionary<string, int>();
        }

        public void Clear()
        {
            _processedSymbolIndexes.Clear();
        }
        
        public void Add(string key, int symbolIndex)
        {
            // Throws ArgumentException if the key is already present, so check ContainsKey first
            // when a symbol may repeat.
            _processedSymbolIndexes.Add(key, symbolIndex);    
        }
        
        public int this[string key]
        {
            // Throws KeyNotFoundException for a missing key.
            get { return _processedSymbolIndexes[key];}
        }
        
        public bool ContainsKey(string key)
        {
            return _processedSymbolIndexes.ContainsKey(key);
        }
    }
}
