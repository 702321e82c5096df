-- The TreeLayer database (SQLite). The start script creates App_Data/TreeLayer.sqlite from this file when it is missing.
create table Categories(CategoryID integer primary key, CategoryName text, Description text, picture text);
create table Products(ProductID integer primary key, ProductName text, Description text, UnitPrice int, Picture text, CategoryID int references Categories(CategoryID));
create table Customers(CustomerID integer primary key, FirstName text, LastName text, Mobile bigint, Address text, BirthDate datetime, Email text, UserName text, Password int, IsActive bit, picture text);
create table Orders(OrderID integer primary key, CustomerID int references Customers(CustomerID), OrderrDate text, TotalPrice int, picture text);
-- Users of the membership provider (System.Web.Security.SqliteMembershipProvider), with the columns its SQL names.
create table Users(pId char(36) primary key, Username text not null, ApplicationName text not null, Email text, Comment text, Password text not null,
  PasswordQuestion text, PasswordAnswer text, IsApproved bit, LastActivityDate datetime, LastLoginDate datetime, LastPasswordChangedDate datetime,
  CreationDate datetime, IsLockedOut bit, LastLockedOutDate datetime, FailedPasswordAttemptCount int, FailedPasswordAttemptWindowStart datetime,
  FailedPasswordAnswerAttemptCount int, FailedPasswordAnswerAttemptWindowStart datetime, unique(Username, ApplicationName));
