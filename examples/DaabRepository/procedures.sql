-- The per-entity stored procedures that the example names for Categories (GetAllSP, SaveSP, DeleteSP) and Territories (SaveSP),
-- in MariaDB's dialect for the SQL Server stand-in, which binds the arguments by name as SQL Server does.
DELIMITER //
CREATE PROCEDURE IF NOT EXISTS CategoriesGetAll()
BEGIN
  SELECT CategoryID, CategoryName, Description FROM Categories;
END//

CREATE PROCEDURE IF NOT EXISTS CategoriesInsert(OUT CategoryID INT, IN CategoryName VARCHAR(15), IN Description TEXT)
BEGIN
  INSERT INTO Categories (CategoryName, Description) VALUES (CategoryName, Description);
  SET CategoryID = LAST_INSERT_ID();
END//

CREATE PROCEDURE IF NOT EXISTS CategoriesUpdate(IN CategoryID INT, IN CategoryName VARCHAR(15), IN Description TEXT)
BEGIN
  UPDATE Categories SET Categories.CategoryName = CategoryName, Categories.Description = Description
  WHERE Categories.CategoryID = CategoryID;
END//

CREATE PROCEDURE IF NOT EXISTS CategoriesDelete(IN CategoryID INT)
BEGIN
  DELETE FROM Categories WHERE Categories.CategoryID = CategoryID;
END//

CREATE PROCEDURE IF NOT EXISTS TerritoriesInsert(IN TerritoryID VARCHAR(20), IN TerritoryDescription VARCHAR(50), IN RegionID INT)
BEGIN
  INSERT INTO Territories (TerritoryID, TerritoryDescription, RegionID) VALUES (TerritoryID, TerritoryDescription, RegionID);
END//

CREATE PROCEDURE IF NOT EXISTS TerritoriesUpdate(IN TerritoryID VARCHAR(20), IN TerritoryDescription VARCHAR(50), IN RegionID INT)
BEGIN
  UPDATE Territories SET Territories.TerritoryDescription = TerritoryDescription, Territories.RegionID = RegionID
  WHERE Territories.TerritoryID = TerritoryID;
END//
DELIMITER ;
