namespace WCFService
{
/// <summary>
/// The namespace must match the one on the services and data contracts, or clients will not match
/// the collection.
/// </summary>
[System.Runtime.Serialization.CollectionDataContract(Namespace = "urn:Norderio.Sculpture", ItemName = "BezBenutzerGruppes")]
public class BezBenutzerGruppes : System.Collections.Generic.List<WCFService.BezBenutzerGruppe>
{
//Constructor
public BezBenutzerGruppes() {} 

//Constructor
/// <summary>
/// Erstellt eine neue Instanz der Liste BezBenutzerGruppes
/// </summary>
/// <param name="_BezBenutzerGruppes">generic list of type BezBenutzerGruppe</param>
public BezBenutzerGruppes(System.Collections.Generic.List<BezBenutzerGruppe> _BezBenutzerGruppes)
{
	// Only the references are added, so the items stay shared with the given list. A null list
	// throws.
	AddRange(_BezBenutzerGruppes);
}
}
}
