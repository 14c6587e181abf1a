-- Sample rows of the ERP's own tables, for tries and tests (the ERP itself is not part of this program).
-- Load it into a migrated database: see the README.
INSERT INTO Sections (SectionCode, SectionName) VALUES (10, 'Finance'), (20, 'Human Resources');
INSERT INTO Positions (PositionCode, PositionName) VALUES (1, 'Accountant'), (2, 'Manager'), (3, 'HR Officer');
INSERT INTO Locations (LocationCode, LocationName) VALUES (1, 'Head Office');
-- Users: 1001 employee, 1002 his manager, 1003 HR signer, 1004 employee of HR.
INSERT INTO Employees (EmployeeCode, EmployeeName, UserCode, Email, SectionCode, PositionCode, LocationCode) VALUES
  (1, 'Ahmed Salem', 1001, 'ahmed@example.com', 10, 1, 1),
  (2, 'Mona Fathy', 1002, 'mona@example.com', 10, 2, 1),
  (3, 'Khaled Omar', 1003, 'khaled@example.com', 20, 3, 1),
  (4, 'Sara Nabil', 1004, 'sara@example.com', 20, 3, 1);
-- General requests (type 1): the Finance section goes to its manager, then HR (and the director when over budget);
-- Sara has a track of her own.
INSERT INTO WfEmpTracks (TrackCode, RequestTypeCode, EmployeeCode, SectionCode, StepNumber, SignerUserCode, IsOverloadBudget) VALUES
  (1, 1, NULL, 10, 1, 1002, 0),
  (2, 1, NULL, 10, 2, 1003, 0),
  (3, 1, NULL, 10, 3, 1004, 1),
  (4, 1, 4, NULL, 1, 1003, 0);
INSERT INTO GeneralRequestTypes (GeneralRequestTypeCode, GeneralRequestTypeName) VALUES (1, 'Salary certificate'), (2, 'Other');
INSERT INTO UserPrivileges (UserCode, MenuCode) VALUES (1001, 197), (1002, 197), (1003, 197);
-- Permission requests (type 2): the Finance section goes to its manager, then HR (and the director past the monthly allowance).
INSERT INTO WfEmpTracks (TrackCode, RequestTypeCode, EmployeeCode, SectionCode, StepNumber, SignerUserCode, IsOverloadBudget) VALUES
  (5, 2, NULL, 10, 1, 1002, 0),
  (6, 2, NULL, 10, 2, 1003, 0),
  (7, 2, NULL, 10, 3, 1004, 1);
INSERT INTO TimePermissionsKinds (Id, Name) VALUES (1, 'Personal'), (2, 'Official');
INSERT INTO TimePermissionsTypes (Id, Name, MonthlyAllowedMinutes) VALUES (1, 'Late arrival', 240), (2, 'Early leave', 240), (3, 'During the day', 480);
INSERT INTO InsteadOFTimeSigns (Id, Name) VALUES (1, 'Check-in'), (2, 'Check-out');
INSERT INTO PartShifts (Id, Name) VALUES (1, 'First part'), (2, 'Second part');
-- Loans (type 8), bonuses (9) and social care (31): the Finance section goes to its manager, then HR (and the director for a loan past what its type allows).
INSERT INTO WfEmpTracks (TrackCode, RequestTypeCode, EmployeeCode, SectionCode, StepNumber, SignerUserCode, IsOverloadBudget) VALUES
  (1400, 8, NULL, 10, 1, 1002, 0),
  (1401, 8, NULL, 10, 2, 1003, 0),
  (1402, 8, NULL, 10, 3, 1004, 1),
  (1403, 9, NULL, 10, 1, 1002, 0),
  (1404, 9, NULL, 10, 2, 1003, 0),
  (1405, 31, NULL, 10, 1, 1002, 0),
  (1406, 31, NULL, 10, 2, 1003, 0);
INSERT INTO LoanTypes (Id, Name, SalaryMultiple, MaxInstallments, IncludesAllowances) VALUES (1, 'Personal loan', 2, 12, 1), (2, 'Salary advance', 1, 3, 0);
INSERT INTO EmployeeSalaries (EmployeeCode, BasicSalary, Allowances) VALUES (1, 5000, 2000), (2, 9000, 3000), (3, 7000, 2500), (4, 6000, 1500);
INSERT INTO BonusTypes (Id, Name) VALUES (1, 'Performance'), (2, 'Project completion');
INSERT INTO SocialCareTypes (Id, Name, YearlyAllowedAmount) VALUES (1, 'Marriage', 10000), (2, 'Childbirth', 5000), (3, 'Bereavement', 3000);
INSERT INTO UserPrivileges (UserCode, MenuCode) VALUES (1001, 84), (1002, 84), (1003, 84), (1001, 144), (1002, 144), (1003, 144);
-- Recruitment: new jobs (23), transfers (24), new employees (25) and contract renewals (26) go from Finance to its manager, then HR.
-- Sections stand at locations and positions in sections; a user's section privileges say which sections he may choose
-- (a location code is a byte, so the North Branch is 17).
UPDATE Sections SET LocationCode = 1 WHERE SectionCode IN (10, 20);
UPDATE Positions SET SectionCode = 10 WHERE PositionCode IN (1, 2);
UPDATE Positions SET SectionCode = 20 WHERE PositionCode = 3;
INSERT INTO Locations (LocationCode, LocationName) VALUES (17, 'North Branch');
INSERT INTO Sections (SectionCode, SectionName, LocationCode) VALUES (1700, 'Sales', 17);
INSERT INTO Positions (PositionCode, PositionName, SectionCode) VALUES (1700, 'Sales Representative', 1700);
INSERT INTO UserSectionPrivileges (UserCode, SectionCode) VALUES (1001, 10), (1001, 20), (1003, 10), (1003, 20), (1003, 1700);
INSERT INTO WfEmpTracks (TrackCode, RequestTypeCode, EmployeeCode, SectionCode, StepNumber, SignerUserCode, IsOverloadBudget) VALUES
  (1700, 23, NULL, 10, 1, 1002, 0),
  (1701, 23, NULL, 10, 2, 1003, 0),
  (1702, 24, NULL, 10, 1, 1002, 0),
  (1703, 24, NULL, 10, 2, 1003, 0),
  (1704, 25, NULL, 10, 1, 1002, 0),
  (1705, 25, NULL, 10, 2, 1003, 0),
  (1706, 26, NULL, 10, 1, 1002, 0),
  (1707, 26, NULL, 10, 2, 1003, 0);
INSERT INTO RecommendationTypes (Id, Name) VALUES (1, 'Renew'), (2, 'Renew with changes'), (3, 'Do not renew');
INSERT INTO PositionConditions (Id, PositionCode, Name) VALUES (1700, 2, 'Five years of experience'), (1701, 2, 'University degree'), (1702, 1700, 'Driving licence');
INSERT INTO UserPrivileges (UserCode, MenuCode) VALUES (1001, 138), (1001, 139), (1001, 237), (1001, 335), (1002, 139), (1003, 139);
