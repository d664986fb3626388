namespace WCFService
{
/// <summary>
/// The namespace must match the one on the services and data contracts, or clients will not match
/// the collection.
/// </summary>
[System.Runtime.Serialization.CollectionDataContract(Namespace = "urn:Norderio.Sculpture", ItemName = "Benutzers")]
public class Benutzers : System.Collections.Generic.List<WCFService.Benutzer>
{
//Constructor
public Benutzers() {} 

//Constructor
/// <summary>
/// Erstellt eine neue Instanz der Liste Benutzers
/// </summary>
/// <param name="_Benutzers">generic list of type Benutzer</param>
public Benutzers(System.Collections.Generic.List<Benutzer> _Benutzers)
{
	// Only the references are added, so the items stay shared with the given list. A null list
	// throws.
	AddRange(_Benutzers);
}
}
}
