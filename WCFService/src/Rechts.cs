namespace WCFService
{
/// <summary>
/// The namespace must match the one on the services and data contracts, or clients will not match
/// the collection.
/// </summary>
[System.Runtime.Serialization.CollectionDataContract(Namespace = "urn:Norderio.Sculpture", ItemName = "Rechts")]
public class Rechts : System.Collections.Generic.List<WCFService.Recht>
{
//Constructor
public Rechts() {} 

//Constructor
/// <summary>
/// Erstellt eine neue Instanz der Liste Rechts
/// </summary>
/// <param name="_Rechts">generic list of type Recht</param>
public Rechts(System.Collections.Generic.List<Recht> _Rechts)
{
	// Only the references are added, so the items stay shared with the given list. A null list
	// throws.
	AddRange(_Rechts);
}
}
}
