namespace WCFService
{
/// <summary>
/// The namespace must match the one on the services and data contracts, or clients will not match
/// the collection.
/// </summary>
[System.Runtime.Serialization.CollectionDataContract(Namespace = "urn:Norderio.Sculpture", ItemName = "BezBenutzerRechts")]
public class BezBenutzerRechts : System.Collections.Generic.List<WCFService.BezBenutzerRecht>
{
//Constructor
public BezBenutzerRechts() {} 

//Constructor
/// <summary>
/// Erstellt eine neue Instanz der Liste BezBenutzerRechts
/// </summary>
/// <param name="_BezBenutzerRechts">generic list of type BezBenutzerRecht</param>
public BezBenutzerRechts(System.Collections.Generic.List<BezBenutzerRecht> _BezBenutzerRechts)
{
	// Only the references are added, so the items stay shared with the given list. A null list
	// throws.
	AddRange(_BezBenutzerRechts);
}
}
}
