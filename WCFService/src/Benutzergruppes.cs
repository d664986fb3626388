namespace WCFService
{
[System.Runtime.Serialization.CollectionDataContract(Namespace = "urn:Norderio.Sculpture", ItemName = "Benutzergruppes")]
public class Benutzergruppes : System.Collections.Generic.List<WCFService.Benutzergruppe>
{
//Constructor
public Benutzergruppes() {} 

//Constructor
/// <summary>
/// Erstellt eine neue Instanz der Liste Benutzergruppes
/// </summary>
/// <param name="_Benutzergruppes">generic list of type Benutzergruppe</param>
public Benutzergruppes(System.Collections.Generic.List<Benutzergruppe> _Benutzergruppes)
{
	// Only the references are added, so the items stay shared with the given list. A null list
	// throws.
	AddRange(_Benutzergruppes);
}
}
}
