/*
 * Declares contracts only, with no behaviour: a customer record that raises property-change
 * events, a collection that enumerates customers and reports changes, and factory, repository and
 * name-generator interfaces that all pass customers through ICustomer and ICustomers.
 */
using System .Collections ;
using System .Collections .Generic ;
using System .Linq ;
using System .Text ;
using System .ComponentModel ;

namespace LorlaLia .Domain .Customers .Interfaces
{

    public interface ICustomer
    {

        event PropertyChangedEventHandler PropertyChanged ;

        string Name  { get ;  set ;
}

        string Address  { get ;  set ;
        }

        string Email  { get ;  set ;
        }

        string Cell
        { get ; set ;
        }

        string VatNumber
        { get ; set ; 

        }

        string Phone
        {get ; set ;  
        }

        string Fax
        {
get ; set ;  
        }

        string DeliveryAddress1   { get ;    set ;   
        }

        string DeliveryAddress2   { get ;   set ;  
        }
        string Area   { get ;set ; 

        }

        string AreaCode   { get ; set ;


    }
        string Province
    {
            get; set ;
    }

        string Country
    {
            get; set ;
    }


        string Gps
    {
            get; set ;
    }

        string UID
        {
            get; set ;
        }

 	    /// <summary>
 	    /// Only a getter is declared, so callers cannot set the display name through this
 	    /// interface.
 	    /// </summary>
 	    string DisplayName
        {get;  
        }

    }

    /// <summary>
    /// Consumers can both enumerate the collection and subscribe to CollectionChanged for its
    /// changes.
    /// </summary>
    public interface ICustomers : IEnumerable <ICustomer > , IEnumerable , System .Collections .Specialized .INotifyCollectionChanged 

    {

        void Add (ICustomer customer );

        void Update (ICustomer customer );

        /// <summary>
        /// Removal takes an identifier string rather than the customer object.
        /// </summary>
        void   Remove  (string uid );

        int  Count    {get;}

        void   Clear  ();

    }

    public interface ICustomerFactory 

    {

        ICustomer CopyExisting(ICustomer original );

        ICustomer CreateNewBasedOffExisting(ICustomer original );

        ICustomer Create ();

        ICustomer CreateFromServiceXmlString(string xmlString );

    }

    public interface ICustomerRepository 

    { void SaveCustomers(ICustomers customers );

        /// <summary>
        /// The caller passes in a collection it already holds and gets nothing back, unlike
        /// ICustomerRepositorySource.Load, which returns a new ICustomers for a path.
        /// </summary>
        void LoadCustomers(ICustomers currentCustomers );
    }

    public interface ICustomerRepositorySource 

    {

        ICustomers Load(string path );

        void Save(ICustomers customers , string path );
    }

    /// <summary>
    /// Constraining T to ICustomer lets implementations read customer properties from a typed
    /// sequence without casting.
    /// </summary>
    public interface IUniqueCustomerNameGenerator <T > where T : ICustomer 

    {

        string GenerateUniqueName(string name , IEnumerable <T > items );


    }}
