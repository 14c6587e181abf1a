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
-- Fingerprint (type 3), compensation for a day of rest (27, also its final signatures) and change of day off (35) requests:
-- the Finance section goes to its manager, then HR. Everyone rests on Friday and Saturday.
INSERT INTO WfEmpTracks (TrackCode, RequestTypeCode, EmployeeCode, SectionCode, StepNumber, SignerUserCode, IsOverloadBudget) VALUES
  (800, 3, NULL, 10, 1, 1002, 0),
  (801, 3, NULL, 10, 2, 1003, 0),
  (802, 27, NULL, 10, 1, 1002, 0),
  (803, 27, NULL, 10, 2, 1003, 0),
  (804, 35, NULL, 10, 1, 1002, 0),
  (805, 35, NULL, 10, 2, 1003, 0);
INSERT INTO WeeklyDaysOff (EmployeeCode, WeekDay) VALUES (1, 5), (1, 6), (2, 5), (2, 6), (3, 5), (3, 6), (4, 5), (4, 6);
INSERT INTO AllowanceTypes (Id, Name, ForRestDay) VALUES (1, 'A day''s pay', 1), (2, 'A day off in lieu', 1), (3, 'Extra hours pay', 0);
