namespace WCFService
{
// -------------------------------------------------------------------------
/// <summary>
/// Diese Klasse enth&#228;lt und verwaltet DataContract und Entity BezBenutzerRecht.
/// </summary>
public static class BezBenutzerRechtTranslator
{
//Convert Entity to DataContract
/// <summary>
/// Liefert einen bezbenutzerrechtContract Objekt auf Grund eines bezbenutzerrechtEntity Objektes
/// </summary>
/// <param name="bezbenutzerrecht">Ein komplettes bezbenutzerrecht Entity</param>
/// <returns>bezbenutzerrecht im DataContract Format</returns>
public static BezBenutzerRecht ToDataContract(Entities.BezBenutzerRecht bezbenutzerrecht)
{
	//object initializer
	return new BezBenutzerRecht{idx=bezbenutzerrecht.idx,BenutzerId=bezbenutzerrecht.BenutzerId,RechtId=bezbenutzerrecht.RechtId};
}

//Convert EntityList to DataContractList
/// <summary>
/// Liefert eine Liste von BezBenutzerRechtContract Objekten auf Grund einer Liste von BezBenutzerRechtEntity Objekten.
/// </summary>
/// <param name="bezbenutzerrechtList">Ein Liste von kompletten BezBenutzerRecht Entities</param>
/// <returns>bezbenutzerrecht im DataContract Format</returns>
public static System.Collections.Generic.List<BezBenutzerRecht> ToDataContractList(System.Collections.Generic.List<Entities.BezBenutzerRecht> bezbenutzerrechtList)
{
	// The result is a new list in the same order as the input. An empty input gives an empty list.
	System.Collections.Generic.List<BezBenutzerRecht> dataList = new System.Collections.Generic.List<BezBenutzerRecht>();
	// A null list or a null element throws, because ToDataContract reads its fields without a
	// check.
	foreach (var bezbenutzerrecht in bezbenutzerrechtList)
	{
		// Each element is converted on its own, so the result holds new contract objects.
		dataList.Add(ToDataContract(bezbenutzerrecht));
	}
	return dataList;
}

//Convert DataContract to Entity
/// <summary>
/// Liefert einen bezbenutzerrechtEntity Objekt auf Grund eines bezbenutzerrechtContract Objektes.
/// </summary>
/// <param name="bezbenutzerrecht">Ein bezbenutzerrecht in DataContract Format</param>
/// <returns>Ein bezbenutzerrechtEntity Objekt</returns>
public static Entities.BezBenutzerRecht ToEntity(BezBenutzerRecht bezbenutzerrecht)
{
	// All three ids are copied one to one. A field added to either type must be added here and in
	// ToDataContract.
	return new Entities.BezBenutzerRecht{idx=bezbenutzerrecht.idx,BenutzerId=bezbenutzerrecht.BenutzerId,RechtId=bezbenutzerrecht.RechtId};
}

//Convert DataContractList to EntityList
/// <summary>
/// Liefert eine Liste von bezbenutzerrechtEntity Objekten auf Grund einer Liste von bezbenutzerrechtContract Objekten
/// </summary>
/// <param name="bezbenutzerrechtList">Eine Liste von bezbenutzerrechtContract Objekten (DataContract Format)</param>
/// <returns>Eine Liste von bezbenutzerrechtEntity Objekten</returns>
public static System.Collections.Generic.List<Entities.BezBenutzerRecht> ToEntityList(System.Collections.Generic.List<BezBenutzerRecht> bezbenutzerrechtList)
{
	// The result is a new list in the same order as the input. An empty input gives an empty list.
	System.Collections.Generic.List<Entities.BezBenutzerRecht> entityList = new System.Collections.Generic.List<Entities.BezBenutzerRecht>();
	// A null list or a null element throws, because ToEntity reads its fields without a check.
	foreach (var bezbenutzerrecht in bezbenutzerrechtList)
	{
		// Each element is converted on its own, so the result holds new entity objects.
		entityList.Add(ToEntity(bezbenutzerrecht));
	}
	return entityList;
}

}
}
