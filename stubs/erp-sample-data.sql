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
-- Finger areas (issue 9): finger-area employee requests (type 38) go to the Finance manager, then HR; two punch places,
-- a project with two units, and raw punches of Ahmed and Mona.
INSERT INTO WfEmpTracks (TrackCode, RequestTypeCode, EmployeeCode, SectionCode, StepNumber, SignerUserCode, IsOverloadBudget) VALUES
  (900, 38, NULL, 10, 1, 1002, 0),
  (901, 38, NULL, 10, 2, 1003, 0);
INSERT INTO FingerAreas (Id, Name, Latitude, Longitude, RadiusMeters, WifiNetworkName) VALUES
  (900, 'Head Office', 24.7136, 46.6753, 200, 'HQ-Staff'),
  (901, 'Warehouse', 24.6500, 46.7100, 300, NULL);
INSERT INTO FingerAreaProjects (Id, Name) VALUES (900, 'Tower project');
INSERT INTO FingerAreaUnits (Id, Name, FingerAreaProjectsCode) VALUES (900, 'Block A', 900), (901, 'Block B', 900);
INSERT INTO TimeCheckPures (TimeCheckPureId, EmployeeCode, CheckDate, CheckTime, CheckType) VALUES
  (900, 1, '2029-03-01 00:00:00', '08:02:00', 1),
  (901, 1, '2029-03-01 00:00:00', '16:05:00', 2),
  (902, 2, '2029-03-01 00:00:00', '07:55:00', 1);
-- Financial payment requests (issue 15): type 28 of the Finance section goes to its manager, then HR; type 29, filed by HR,
-- goes to HR's signer, then the Finance manager. Ahmed and Mona belong to one foundation.
INSERT INTO WfEmpTracks (TrackCode, RequestTypeCode, EmployeeCode, SectionCode, StepNumber, SignerUserCode, IsOverloadBudget) VALUES
  (1500, 28, NULL, 10, 1, 1002, 0),
  (1501, 28, NULL, 10, 2, 1003, 0),
  (1502, 29, NULL, 20, 1, 1003, 0),
  (1503, 29, NULL, 20, 2, 1002, 0);
INSERT INTO Foundations (Id, Name) VALUES (1500, 'Al Noor Establishment');
INSERT INTO EmployeeFoundations (EmployeeCode, FoundationId) VALUES (1, 1500), (2, 1500);
