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
-- Air ticket (10), medical inquiry (15), medical insurance (16) and residence (19) requests: the Finance section goes
-- to its manager, then HR; issuing a new residence permit also to the director (the over-budget step).
INSERT INTO WfEmpTracks (TrackCode, RequestTypeCode, EmployeeCode, SectionCode, StepNumber, SignerUserCode, IsOverloadBudget) VALUES
  (1300, 10, NULL, 10, 1, 1002, 0), (1301, 10, NULL, 10, 2, 1003, 0),
  (1302, 15, NULL, 10, 1, 1002, 0), (1303, 15, NULL, 10, 2, 1003, 0),
  (1304, 16, NULL, 10, 1, 1002, 0), (1305, 16, NULL, 10, 2, 1003, 0),
  (1306, 19, NULL, 10, 1, 1002, 0), (1307, 19, NULL, 10, 2, 1003, 0), (1308, 19, NULL, 10, 3, 1004, 1);
INSERT INTO MedicalInsuranceRelations (Id, Name) VALUES (1, 'Self'), (2, 'Spouse'), (3, 'Child');
INSERT INTO ResidenceTypes (Id, Name, IsRenewal) VALUES (1, 'Issue', 0), (2, 'Renew', 1);
INSERT INTO TypeResidencyFees (Id, Name) VALUES (1, 'Paid by the company'), (2, 'Paid by the employee');
INSERT INTO EmployeeResidences (EmployeeCode, ResidenceNumber, ExpiryDate) VALUES (1, 'R-1001', '2033-06-30 00:00:00'), (4, 'R-1004', '2033-03-31 00:00:00');
INSERT INTO Airlines (Id, Name) VALUES (1, 'National Air'), (2, 'Gulf Wings'), (3, 'Desert Jet');
INSERT INTO UserPrivileges (UserCode, MenuCode) VALUES
  (1001, 66), (1002, 66), (1003, 66), (1001, 67), (1002, 67), (1003, 67), (1001, 71), (1002, 71), (1003, 71),
  (1001, 72), (1002, 72), (1003, 72), (1001, 73), (1002, 73), (1003, 73);
