namespace WCFService
{
// -------------------------------------------------------------------------
/// <summary>
/// Diese Klasse enth&#228;lt und verwaltet DataContract und Entity BezBenutzerGruppe.
/// </summary>
public static class BezBenutzerGruppeTranslator
{
//Convert Entity to DataContract
/// <summary>
/// Liefert einen bezbenutzergruppeContract Objekt auf Grund eines bezbenutzergruppeEntity Objektes
/// </summary>
/// <param name="bezbenutzergruppe">Ein komplettes bezbenutzergruppe Entity</param>
/// <returns>bezbenutzergruppe im DataContract Format</returns>
public static BezBenutzerGruppe ToDataContract(Entities.BezBenutzerGruppe bezbenutzergruppe)
{
	//object initializer
	return new BezBenutzerGruppe{idx=bezbenutzergruppe.idx,BenutzerId=bezbenutzergruppe.BenutzerId,BenutzergruppeId=bezbenutzergruppe.BenutzergruppeId};
}

//Convert EntityList to DataContractList
/// <summary>
/// Liefert eine Liste von BezBenutzerGruppeContract Objekten auf Grund einer Liste von BezBenutzerGruppeEntity Objekten.
/// </summary>
/// <param name="bezbenutzergruppeList">Ein Liste von kompletten BezBenutzerGruppe Entities</param>
/// <returns>bezbenutzergruppe im DataContract Format</returns>
public static System.Collections.Generic.List<BezBenutzerGruppe> ToDataContractList(System.Collections.Generic.List<Entities.BezBenutzerGruppe> bezbenutzergruppeList)
{
	// The result is a new list in the same order as the input. An empty input gives an empty list.
	System.Collections.Generic.List<BezBenutzerGruppe> dataList = new System.Collections.Generic.List<BezBenutzerGruppe>();
	// A null list or a null element throws, because ToDataContract reads its fields without a
	// check.
	foreach (var bezbenutzergruppe in bezbenutzergruppeList)
	{
		// Each element is converted on its own, so the result holds new contract objects.
		dataList.Add(ToDataContract(bezbenutzergruppe));
	}
	return dataList;
}

//Convert DataContract to Entity
/// <summary>
/// Liefert einen bezbenutzergruppeEntity Objekt auf Grund eines bezbenutzergruppeContract Objektes.
/// </summary>
/// <param name="bezbenutzergruppe">Ein bezbenutzergruppe in DataContract Format</param>
/// <returns>Ein bezbenutzergruppeEntity Objekt</returns>
public static Entities.BezBenutzerGruppe ToEntity(BezBenutzerGruppe bezbenutzergruppe)
{
	// All three ids are copied one to one. A field added to either type must be added here and in
	// ToDataContract.
	return new Entities.BezBenutzerGruppe{idx=bezbenutzergruppe.idx,BenutzerId=bezbenutzergruppe.BenutzerId,BenutzergruppeId=bezbenutzergruppe.BenutzergruppeId};
}

//Convert DataContractList to EntityList
/// <summary>
/// Liefert eine Liste von bezbenutzergruppeEntity Objekten auf Grund einer Liste von bezbenutzergruppeContract Objekten
/// </summary>
/// <param name="bezbenutzergruppeList">Eine Liste von bezbenutzergruppeContract Objekten (DataContract Format)</param>
/// <returns>Eine Liste von bezbenutzergruppeEntity Objekten</returns>
public static System.Collections.Generic.List<Entities.BezBenutzerGruppe> ToEntityList(System.Collections.Generic.List<BezBenutzerGruppe> bezbenutzergruppeList)
{
	// The result is a new list in the same order as the input. An empty input gives an empty list.
	System.Collections.Generic.List<Entities.BezBenutzerGruppe> entityList = new System.Collections.Generic.List<Entities.BezBenutzerGruppe>();
	// A null list or a null element throws, because ToEntity reads its fields without a check.
	foreach (var bezbenutzergruppe in bezbenutzergruppeList)
	{
		// Each element is converted on its own, so the result holds new entity objects.
		entityList.Add(ToEntity(bezbenutzergruppe));
	}
	return entityList;
}

}
}
