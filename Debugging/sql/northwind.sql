-- Northwind schema for the Debugging sample (016), in MariaDB's dialect for the SQL Server stand-in.
CREATE TABLE IF NOT EXISTS Categories (
  CategoryID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CategoryName VARCHAR(15) NOT NULL,
  Description TEXT NULL,
  Picture LONGBLOB NULL
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS CustomerDemographics (
  CustomerTypeID VARCHAR(10) NOT NULL PRIMARY KEY,
  CustomerDesc TEXT NULL
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS Customers (
  CustomerID VARCHAR(5) NOT NULL PRIMARY KEY,
  CompanyName VARCHAR(40) NOT NULL,
  ContactName VARCHAR(30) NULL,
  ContactTitle VARCHAR(30) NULL,
  Address VARCHAR(60) NULL,
  City VARCHAR(15) NULL,
  Region VARCHAR(15) NULL,
  PostalCode VARCHAR(10) NULL,
  Country VARCHAR(15) NULL,
  Phone VARCHAR(24) NULL,
  Fax VARCHAR(24) NULL
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS CustomerCustomerDemo (
  CustomerID VARCHAR(5) NOT NULL,
  CustomerTypeID VARCHAR(10) NOT NULL,
  PRIMARY KEY (CustomerID, CustomerTypeID),
  CONSTRAINT FK_CustomerCustomerDemo_Customers FOREIGN KEY (CustomerID) REFERENCES Customers (CustomerID),
  CONSTRAINT FK_CustomerCustomerDemo FOREIGN KEY (CustomerTypeID) REFERENCES CustomerDemographics (CustomerTypeID)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS Employees (
  EmployeeID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  LastName VARCHAR(20) NOT NULL,
  FirstName VARCHAR(10) NOT NULL,
  Title VARCHAR(30) NULL,
  TitleOfCourtesy VARCHAR(25) NULL,
  BirthDate DATETIME NULL,
  HireDate DATETIME NULL,
  Address VARCHAR(60) NULL,
  City VARCHAR(15) NULL,
  Region VARCHAR(15) NULL,
  PostalCode VARCHAR(10) NULL,
  Country VARCHAR(15) NULL,
  HomePhone VARCHAR(24) NULL,
  Extension VARCHAR(4) NULL,
  Photo LONGBLOB NULL,
  Notes TEXT NULL,
  ReportsTo INT NULL,
  PhotoPath VARCHAR(255) NULL,
  CONSTRAINT FK_Employees_Employees FOREIGN KEY (ReportsTo) REFERENCES Employees (EmployeeID)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS Region (
  RegionID INT NOT NULL PRIMARY KEY,
  RegionDescription VARCHAR(50) NOT NULL
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS Territories (
  TerritoryID VARCHAR(20) NOT NULL PRIMARY KEY,
  TerritoryDescription VARCHAR(50) NOT NULL,
  RegionID INT NOT NULL,
  CONSTRAINT FK_Territories_Region FOREIGN KEY (RegionID) REFERENCES Region (RegionID)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS EmployeeTerritories (
  EmployeeID INT NOT NULL,
  TerritoryID VARCHAR(20) NOT NULL,
  PRIMARY KEY (EmployeeID, TerritoryID),
  CONSTRAINT FK_EmployeeTerritories_Employees FOREIGN KEY (EmployeeID) REFERENCES Employees (EmployeeID),
  CONSTRAINT FK_EmployeeTerritories_Territories FOREIGN KEY (TerritoryID) REFERENCES Territories (TerritoryID)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS Shippers (
  ShipperID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CompanyName VARCHAR(40) NOT NULL,
  Phone VARCHAR(24) NULL
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS Suppliers (
  SupplierID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CompanyName VARCHAR(40) NOT NULL,
  ContactName VARCHAR(30) NULL,
  ContactTitle VARCHAR(30) NULL,
  Address VARCHAR(60) NULL,
  City VARCHAR(15) NULL,
  Region VARCHAR(15) NULL,
  PostalCode VARCHAR(10) NULL,
  Country VARCHAR(15) NULL,
  Phone VARCHAR(24) NULL,
  Fax VARCHAR(24) NULL,
  HomePage TEXT NULL
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS Products (
  ProductID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ProductName VARCHAR(40) NOT NULL,
  SupplierID INT NULL,
  CategoryID INT NULL,
  QuantityPerUnit VARCHAR(20) NULL,
  UnitPrice DECIMAL(19,4) NULL DEFAULT 0,
  UnitsInStock SMALLINT NULL DEFAULT 0,
  UnitsOnOrder SMALLINT NULL DEFAULT 0,
  ReorderLevel SMALLINT NULL DEFAULT 0,
  Discontinued BOOLEAN NOT NULL DEFAULT 0,
  CONSTRAINT FK_Products_Categories FOREIGN KEY (CategoryID) REFERENCES Categories (CategoryID),
  CONSTRAINT FK_Products_Suppliers FOREIGN KEY (SupplierID) REFERENCES Suppliers (SupplierID)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS Orders (
  OrderID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CustomerID VARCHAR(5) NULL,
  EmployeeID INT NULL,
  OrderDate DATETIME NULL,
  RequiredDate DATETIME NULL,
  ShippedDate DATETIME NULL,
  ShipVia INT NULL,
  Freight DECIMAL(19,4) NULL DEFAULT 0,
  ShipName VARCHAR(40) NULL,
  ShipAddress VARCHAR(60) NULL,
  ShipCity VARCHAR(15) NULL,
  ShipRegion VARCHAR(15) NULL,
  ShipPostalCode VARCHAR(10) NULL,
  ShipCountry VARCHAR(15) NULL,
  CONSTRAINT FK_Orders_Customers FOREIGN KEY (CustomerID) REFERENCES Customers (CustomerID),
  CONSTRAINT FK_Orders_Employees FOREIGN KEY (EmployeeID) REFERENCES Employees (EmployeeID),
  CONSTRAINT FK_Orders_Shippers FOREIGN KEY (ShipVia) REFERENCES Shippers (ShipperID)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS `Order Details` (
  OrderID INT NOT NULL,
  ProductID INT NOT NULL,
  UnitPrice DECIMAL(19,4) NOT NULL DEFAULT 0,
  Quantity SMALLINT NOT NULL DEFAULT 1,
  Discount FLOAT NOT NULL DEFAULT 0,
  PRIMARY KEY (OrderID, ProductID),
  CONSTRAINT FK_Order_Details_Orders FOREIGN KEY (OrderID) REFERENCES Orders (OrderID),
  CONSTRAINT FK_Order_Details_Products FOREIGN KEY (ProductID) REFERENCES Products (ProductID)
) ENGINE=InnoDB;
