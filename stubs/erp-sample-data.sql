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
-- Overtime (type 4) and penalty (type 5) requests: the Finance section goes to its manager, then HR
-- (overtime past the setting's hours also to the director); rest days Friday and Saturday.
INSERT INTO WfEmpTracks (TrackCode, RequestTypeCode, EmployeeCode, SectionCode, StepNumber, SignerUserCode, IsOverloadBudget) VALUES
  (1000, 4, NULL, 10, 1, 1002, 0),
  (1001, 4, NULL, 10, 2, 1003, 0),
  (1002, 4, NULL, 10, 3, 1004, 1),
  (1003, 5, NULL, 10, 1, 1002, 0),
  (1004, 5, NULL, 10, 2, 1003, 0);
INSERT INTO UserPrivileges (UserCode, MenuCode) VALUES (1001, 64), (1002, 64), (1003, 64), (1002, 124), (1003, 124);
INSERT INTO CostCenters (Id, Name) VALUES (1, 'Head office'), (2, 'Projects');
INSERT INTO OvertimeDependOnTypes (Id, Name) VALUES (1, 'Paid'), (2, 'Compensatory day off');
INSERT INTO OfficialHolidays (Id, Name, FromDate, ToDate) VALUES (1, 'National Day', '2030-09-23 00:00:00', '2030-09-24 00:00:00');
INSERT INTO WeeklyRestDays (Id, EmployeeCode, Day) VALUES (1, NULL, 5), (2, NULL, 6);
INSERT INTO OverTimeSettings (Id, ChangeTrackHours) VALUES (1, 4);
INSERT INTO PenaltyTypes (Id, Name, AffectsPromotion) VALUES (1, 'Warning', 0), (2, 'One day deduction', 1), (3, 'Three days deduction', 1);
-- Promotion requests (type 6): Omar (1600), a technician of the Finance section at the Head Office branch (location 1),
-- goes to the manager, then the client's branch user 1699 (no employee), then HR (and the director past the position's budget).
INSERT INTO Positions (PositionCode, PositionName) VALUES (1600, 'Technician'), (1601, 'Supervisor');
INSERT INTO Employees (EmployeeCode, EmployeeName, UserCode, Email, SectionCode, PositionCode, LocationCode) VALUES
  (1600, 'Omar Hassan', 1600, 'omar@example.com', 10, 1600, 1),
  (1601, 'Laila Adel', 1601, 'laila@example.com', 10, 1601, 1);
INSERT INTO EmployeeSalaries (EmployeeCode, BasicSalary, Allowances) VALUES (1600, 5000, 1000), (1601, 8000, 2000);
INSERT INTO WfEmpTracks (TrackCode, RequestTypeCode, EmployeeCode, SectionCode, StepNumber, SignerUserCode, IsOverloadBudget) VALUES
  (1600, 6, NULL, 10, 1, 1002, 0),
  (1601, 6, NULL, 10, 2, 1699, 0),
  (1602, 6, NULL, 10, 3, 1003, 0),
  (1603, 6, NULL, 10, 4, 1004, 1);
INSERT INTO UserPrivileges (UserCode, MenuCode) VALUES (1002, 89), (1003, 89), (1002, 90), (1003, 90),
  (1699, 15532), (1699, 15533), (1699, 15534), (1699, 15536);
INSERT INTO PromotionReasons (Id, Name) VALUES (1, 'Performance'), (2, 'Vacant position');
INSERT INTO FactorTypes (Id, Name) VALUES (1, 'Fixed amount'), (2, 'Percentage');
INSERT INTO BandSalaries (Id, Name, MinSalary, MaxSalary) VALUES (1, 'Band A', 4000, 7000), (2, 'Band B', 8000, 14000);
INSERT INTO PositionConditions (Id, Name, PositionCode) VALUES
  (1, 'Technical diploma', 1600),
  (2, 'Two years in the current position', 1601),
  (3, 'No deduction penalty in the last year', 1601);
INSERT INTO PositionBudgets (Id, PositionCode, SectionCode, Budget, BandSalaryId) VALUES (1, 1600, 10, 20000, 1), (2, 1601, 10, 25000, 2);
