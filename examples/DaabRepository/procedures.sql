-- The per-entity stored procedures that the example names for Categories (GetAllSP, SaveSP, DeleteSP),
-- in MariaDB's dialect for the SQL Server stand-in. Parameters come in the order of Mapping.Sculpture.xml.
DELIMITER //
CREATE PROCEDURE CategoriesGetAll()
BEGIN
  SELECT CategoryID, CategoryName, Description FROM Categories;
END//

CREATE PROCEDURE CategoriesInsert(OUT CategoryID INT, IN CategoryName VARCHAR(15), IN Description TEXT)
BEGIN
  INSERT INTO Categories (CategoryName, Description) VALUES (CategoryName, Description);
  SET CategoryID = LAST_INSERT_ID();
END//

CREATE PROCEDURE CategoriesUpdate(IN CategoryID INT, IN CategoryName VARCHAR(15), IN Description TEXT)
BEGIN
  UPDATE Categories SET Categories.CategoryName = CategoryName, Categories.Description = Description
  WHERE Categories.CategoryID = CategoryID;
END//

CREATE PROCEDURE CategoriesDelete(IN CategoryID INT)
BEGIN
  DELETE FROM Categories WHERE Categories.CategoryID = CategoryID;
END//
DELIMITER ;
