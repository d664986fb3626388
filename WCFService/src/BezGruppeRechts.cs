namespace WCFService
{
/// <summary>
/// The namespace must match the one on the services and data contracts, or clients will not match
/// the collection.
/// </summary>
[System.Runtime.Serialization.CollectionDataContract(Namespace = "urn:Norderio.Sculpture", ItemName = "BezGruppeRechts")]
public class BezGruppeRechts : System.Collections.Generic.List<WCFService.BezGruppeRecht>
{
//Constructor
public BezGruppeRechts() {} 

//Constructor
/// <summary>
/// Erstellt eine neue Instanz der Liste BezGruppeRechts
/// </summary>
/// <param name="_BezGruppeRechts">generic list of type BezGruppeRecht</param>
public BezGruppeRechts(System.Collections.Generic.List<BezGruppeRecht> _BezGruppeRechts)
{
	// Only the references are added, so the items stay shared with the given list. A null list
	// throws.
	AddRange(_BezGruppeRechts);
}
}
}
