namespace WCFService
{
// -------------------------------------------------------------------------
/// <summary>
/// Diese Klasse enth&#228;lt und verwaltet DataContract und Entity BezGruppeRecht.
/// </summary>
public static class BezGruppeRechtTranslator
{
//Convert Entity to DataContract
/// <summary>
/// Liefert einen bezgrupperechtContract Objekt auf Grund eines bezgrupperechtEntity Objektes
/// </summary>
/// <param name="bezgrupperecht">Ein komplettes bezgrupperecht Entity</param>
/// <returns>bezgrupperecht im DataContract Format</returns>
public static BezGruppeRecht ToDataContract(Entities.BezGruppeRecht bezgrupperecht)
{
	//object initializer
	return new BezGruppeRecht{idx=bezgrupperecht.idx,RechtId=bezgrupperecht.RechtId,BenutzergruppeId=bezgrupperecht.BenutzergruppeId};
}

//Convert EntityList to DataContractList
/// <summary>
/// Liefert eine Liste von BezGruppeRechtContract Objekten auf Grund einer Liste von BezGruppeRechtEntity Objekten.
/// </summary>
/// <param name="bezgrupperechtList">Ein Liste von kompletten BezGruppeRecht Entities</param>
/// <returns>bezgrupperecht im DataContract Format</returns>
public static System.Collections.Generic.List<BezGruppeRecht> ToDataContractList(System.Collections.Generic.List<Entities.BezGruppeRecht> bezgrupperechtList)
{
	// The result is a new list, so callers may change it without touching the input list.
	System.Collections.Generic.List<BezGruppeRecht> dataList = new System.Collections.Generic.List<BezGruppeRecht>();
	// An empty input gives an empty list. A null list or a null item throws, because no check is
	// made.
	foreach (var bezgrupperecht in bezgrupperechtList)
	{
		// Order is kept: item n of the result comes from item n of the input.
		dataList.Add(ToDataContract(bezgrupperecht));
	}
	return dataList;
}

//Convert DataContract to Entity
/// <summary>
/// Liefert einen bezgrupperechtEntity Objekt auf Grund eines bezgrupperechtContract Objektes.
/// </summary>
/// <param name="bezgrupperecht">Ein bezgrupperecht in DataContract Format</param>
/// <returns>Ein bezgrupperechtEntity Objekt</returns>
public static Entities.BezGruppeRecht ToEntity(BezGruppeRecht bezgrupperecht)
{
	// All three ids are copied one to one. A field added to either type must be added here and in
	// ToDataContract.
	return new Entities.BezGruppeRecht{idx=bezgrupperecht.idx,RechtId=bezgrupperecht.RechtId,BenutzergruppeId=bezgrupperecht.BenutzergruppeId};
}

//Convert DataContractList to EntityList
/// <summary>
/// Liefert eine Liste von bezgrupperechtEntity Objekten auf Grund einer Liste von bezgrupperechtContract Objekten
/// </summary>
/// <param name="bezgrupperechtList">Eine Liste von bezgrupperechtContract Objekten (DataContract Format)</param>
/// <returns>Eine Liste von bezgrupperechtEntity Objekten</returns>
public static System.Collections.Generic.List<Entities.BezGruppeRecht> ToEntityList(System.Collections.Generic.List<BezGruppeRecht> bezgrupperechtList)
{
	// The result is a new list in the same order as the input. An empty input gives an empty list.
	System.Collections.Generic.List<Entities.BezGruppeRecht> entityList = new System.Collections.Generic.List<Entities.BezGruppeRecht>();
	// A null list or a null element throws, because ToEntity reads its fields without a check.
	foreach (var bezgrupperecht in bezgrupperechtList)
	{
		// Each element is converted on its own, so equal elements give separate entities.
		entityList.Add(ToEntity(bezgrupperecht));
	}
	return entityList;
}

}
}
