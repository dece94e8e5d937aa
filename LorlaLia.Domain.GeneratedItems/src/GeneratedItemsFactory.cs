/*
 * Hands out item lists: every Create call returns a new, empty list that shares nothing with
 * earlier ones.
 */
namespace LorlaLia.Domain.GeneratedItems {    
    
    public class GeneratedItemsFactory : Interfaces.IGeneratedItemsFactory {
        #region Property Methods -------------------------------------------------------------------------
        
        public Interfaces.IGeneratedItems Create(){ return new GeneratedItems(); }

        #endregion
    }
}
