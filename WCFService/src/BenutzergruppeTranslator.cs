namespace WCFService
{
// -------------------------------------------------------------------------
/// <summary>
/// Diese Klasse enth&#228;lt und verwaltet DataContract und Entity Benutzergruppe.
/// </summary>
public static class BenutzergruppeTranslator
{
//Convert Entity to DataContract
/// <summary>
/// Liefert einen benutzergruppeContract Objekt auf Grund eines benutzergruppeEntity Objektes
/// </summary>
/// <param name="benutzergruppe">Ein komplettes benutzergruppe Entity</param>
/// <returns>benutzergruppe im DataContract Format</returns>
public static Benutzergruppe ToDataContract(Entities.Benutzergruppe benutzergruppe)
{
	//object initializer
	return new Benutzergruppe{idx=benutzergruppe.idx,Bezeichnung=benutzergruppe.Bezeichnung};
}

//Convert EntityList to DataContractList
/// <summary>
/// Liefert eine Liste von BenutzergruppeContract Objekten auf Grund einer Liste von BenutzergruppeEntity Objekten.
/// </summary>
/// <param name="benutzergruppeList">Ein Liste von kompletten Benutzergruppe Entities</param>
/// <returns>benutzergruppe im DataContract Format</returns>
public static System.Collections.Generic.List<Benutzergruppe> ToDataContractList(System.Collections.Generic.List<Entities.Benutzergruppe> benutzergruppeList)
{
	// The result is a new list in the same order as the input. An empty input gives an empty list.
	System.Collections.Generic.List<Benutzergruppe> dataList = new System.Collections.Generic.List<Benutzergruppe>();
	// A null list or a null element throws, because ToDataContract reads its fields without a
	// check.
	foreach (var benutzergruppe in benutzergruppeList)
	{
		// Each element is converted on its own, so the result holds new contract objects and no
		// entity references.
		dataList.Add(ToDataContract(benutzergruppe));
	}
	return dataList;
}

//Convert DataContract to Entity
/// <summary>
/// Liefert einen benutzergruppeEntity Objekt auf Grund eines benutzergruppeContract Objektes.
/// </summary>
/// <param name="benutzergruppe">Ein benutzergruppe in DataContract Format</param>
/// <returns>Ein benutzergruppeEntity Objekt</returns>
public static Entities.Benutzergruppe ToEntity(Benutzergruppe benutzergruppe)
{
	// Only idx and Bezeichnung exist on this type. A new field must be added here and in
	// ToDataContract to survive the round trip.
	return new Entities.Benutzergruppe{idx=benutzergruppe.idx,Bezeichnung=benutzergruppe.Bezeichnung};
}

//Convert DataContractList to EntityList
/// <summary>
/// Liefert eine Liste von benutzergruppeEntity Objekten auf Grund einer Liste von benutzergruppeContract Objekten
/// </summary>
/// <param name="benutzergruppeList">Eine Liste von benutzergruppeContract Objekten (DataContract Format)</param>
/// <returns>Eine Liste von benutzergruppeEntity Objekten</returns>
public static System.Collections.Generic.List<Entities.Benutzergruppe> ToEntityList(System.Collections.Generic.List<Benutzergruppe> benutzergruppeList)
{
	// The result is a new list in the same order as the input. An empty input gives an empty list.
	System.Collections.Generic.List<Entities.Benutzergruppe> entityList = new System.Collections.Generic.List<Entities.Benutzergruppe>();
	// A null list or a null element throws, because ToEntity reads its fields without a check.
	foreach (var benutzergruppe in benutzergruppeList)
	{
		// Each element is converted on its own, so the result holds new entity objects.
		entityList.Add(ToEntity(benutzergruppe));
	}
	return entityList;
}

}
}
