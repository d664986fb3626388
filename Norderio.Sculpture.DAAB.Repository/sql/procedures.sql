-- The stored procedures that Repository<T>'s stored-procedure path calls (FindSP, FindCountSP, DeleteSP by condition),
-- in MariaDB's dialect for the SQL Server stand-in. Table and Where are the table and condition the repository maps;
-- FindCount returns an int, as SQL Server's Count(*) does.
DELIMITER //
CREATE PROCEDURE IF NOT EXISTS Find(IN `Table` VARCHAR(128), IN `Where` TEXT)
  EXECUTE IMMEDIATE CONCAT('SELECT * FROM ', `Table`, IF(`Where` = '', '', CONCAT(' WHERE ', `Where`)))//

CREATE PROCEDURE IF NOT EXISTS FindCount(IN `Table` VARCHAR(128), IN `Where` TEXT)
BEGIN
  DECLARE Total INT;
  EXECUTE IMMEDIATE CONCAT('SELECT Count(*) INTO @total FROM ', `Table`, IF(`Where` = '', '', CONCAT(' WHERE ', `Where`)));
  SET Total = @total;
  SELECT Total;
END//

CREATE PROCEDURE IF NOT EXISTS DeleteWithCondition(IN `Table` VARCHAR(128), IN `Where` TEXT)
  EXECUTE IMMEDIATE CONCAT('DELETE FROM ', `Table`, ' WHERE ', `Where`)//
DELIMITER ;
