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
-- Hany left the HR section; he has no user any more.
INSERT INTO Employees (EmployeeCode, EmployeeName, Email, SectionCode, PositionCode, LocationCode, EndOfServiceDate) VALUES
  (5, 'Hany Mostafa', 'hany@example.com', 20, 3, 1, '2026-06-30 00:00:00');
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
-- Circulars and decisions (menu 1431), closed payroll months and the app's captions.
INSERT INTO CircularsDecisionTypes (Id, Name) VALUES (1, 'Circular'), (2, 'Decision');
INSERT INTO CircularsDecisions (CircularsDecisionCode, CircularsDecisionTypeCode, Title, Details, PublishDate) VALUES
  (1, 1, 'Working hours in winter', 'Work starts at 08:30 from December.', '2026-11-25 00:00:00'),
  (2, 2, 'Annual bonus', 'Every employee gets a bonus of one salary.', '2026-12-01 00:00:00');
INSERT INTO UserPrivileges (UserCode, MenuCode) VALUES (1001, 1431), (1003, 1431);
INSERT INTO PayrollClosings (Year, Month) VALUES (2026, 9), (2026, 10), (2025, 12);
INSERT INTO LabelsNames (Id, Name) VALUES (1, 'Request date'), (2, 'Notes');
-- Resignations (7) with their clearance (disclaimer, 34), back to work (12) and change of employee data (33): the Finance section
-- goes to its manager, then HR; clearance is given by Finance (1002) and HR (1003); data changes go to HR alone.
-- Sara resigns to HR directly and has no clearance track.
INSERT INTO WfEmpTracks (TrackCode, RequestTypeCode, EmployeeCode, SectionCode, StepNumber, SignerUserCode, IsOverloadBudget) VALUES
  (1100, 7, NULL, 10, 1, 1002, 0),
  (1101, 7, NULL, 10, 2, 1003, 0),
  (1102, 34, NULL, 10, 1, 1002, 0),
  (1103, 34, NULL, 10, 2, 1003, 0),
  (1104, 12, NULL, 10, 1, 1002, 0),
  (1105, 12, NULL, 10, 2, 1003, 0),
  (1106, 33, NULL, 10, 1, 1003, 0),
  (1107, 7, 4, NULL, 1, 1003, 0);
INSERT INTO ResignationReasons (Id, Name) VALUES (1, 'Better offer'), (2, 'Personal reasons'), (3, 'Relocation');
INSERT INTO HRStatuses (Id, Name) VALUES (1, 'Single'), (2, 'Married'), (3, 'Divorced'), (4, 'Widowed');
INSERT INTO EmployeeRequestData (EmployeeCode, MobileNumber, Address, HRStatusId, ChildrenCount) VALUES
  (1, '0501234567', '12 Olaya Street', 2, 1),
  (2, '0507654321', '5 King Road', 1, 0);
INSERT INTO EmployeeVacationBalances (EmployeeCode, Year, OpeningBalance, YearlyEntitlement, TakenDays) VALUES
  (1, 2026, 5, 30, 10),
  (1, 2031, 4, 36.5, 6);
INSERT INTO UserPrivileges (UserCode, MenuCode) VALUES (1001, 146), (1001, 151), (1001, 492), (1002, 147), (1002, 148), (1003, 147), (1003, 148);
-- Introduction letters (13), maintenance (14), business cards (17), vehicles (21) and task forces (30):
-- the Finance section goes to its manager, then HR.
INSERT INTO WfEmpTracks (TrackCode, RequestTypeCode, EmployeeCode, SectionCode, StepNumber, SignerUserCode, IsOverloadBudget) VALUES
  (1200, 13, NULL, 10, 1, 1002, 0), (1201, 13, NULL, 10, 2, 1003, 0),
  (1202, 14, NULL, 10, 1, 1002, 0), (1203, 14, NULL, 10, 2, 1003, 0),
  (1204, 17, NULL, 10, 1, 1002, 0), (1205, 17, NULL, 10, 2, 1003, 0),
  (1206, 21, NULL, 10, 1, 1002, 0), (1207, 21, NULL, 10, 2, 1003, 0),
  (1208, 30, NULL, 10, 1, 1002, 0), (1209, 30, NULL, 10, 2, 1003, 0);
INSERT INTO MaintenanceTypes (Id, Name) VALUES (1, 'Electrical'), (2, 'Plumbing'), (3, 'Air conditioning');
INSERT INTO CardNos (Id, Name) VALUES (1, '100 cards'), (2, '200 cards'), (3, '500 cards');
-- Vacation requests (type 11): the Finance section goes to its manager, then HR. Yousef works at the Jeddah branch
-- of a client, whose user 1702 signs before HR. Missions are filed as vacations (type 11) or permissions (type 2).
INSERT INTO Employees (EmployeeCode, EmployeeName, UserCode, Email, SectionCode, PositionCode, LocationCode) VALUES
  (701, 'Yousef Hamdan', 1701, 'yousef@example.com', 10, 1, 1);
INSERT INTO WfEmpTracks (TrackCode, RequestTypeCode, EmployeeCode, SectionCode, StepNumber, SignerUserCode, IsOverloadBudget) VALUES
  (700, 11, NULL, 10, 1, 1002, 0),
  (701, 11, NULL, 10, 2, 1003, 0),
  (702, 11, 701, NULL, 1, 1702, 0),
  (703, 11, 701, NULL, 2, 1003, 0);
INSERT INTO ClientBranches (Id, Name, ClientUserCode) VALUES (701, 'Client A - Jeddah', 1702), (702, 'Client A - Dammam', 1702);
INSERT INTO ClientBranchEmployees (EmployeeCode, BranchId) VALUES (701, 701);
INSERT INTO VacationTypes (Id, Name, YearlyDays, IsByTime) VALUES
  (1, 'Annual', 30, 0), (2, 'Sick', 15, 0), (3, 'Emergency', 5, 0), (4, 'Mission', 60, 0), (5, 'Hourly leave', 0, 1);
INSERT INTO VacationConfigs (Id, MaxLines, ReplacementRequired, RejectionNotesRequired, MissionVacationTypeId, MissionPermissionKindId, MissionPermissionTypeId) VALUES
  (1, 5, 0, 1, 4, 2, 3);
-- Weekly rest days (0 Sunday .. 6 Saturday; no employee: everybody's) and the holiday list.
INSERT INTO WeeklyRestDays (Id, EmployeeCode, Day) VALUES (1, NULL, 5), (2, NULL, 6), (3, 701, 5);
INSERT INTO Holidays (Id, Name, FromDate, ToDate) VALUES
  (1, 'Founding Day', '2027-02-22 00:00:00', '2027-02-22 00:00:00'),
  (2, 'Eid al-Fitr', '2027-03-09 00:00:00', '2027-03-11 00:00:00');
INSERT INTO MissionPlaces (Id, Name, RequestTypeId, PositionCode) VALUES
  (1, 'Jeddah client site', 11, NULL), (2, 'Ministry office', 2, NULL), (3, 'Overseas conference', 11, 2);
INSERT INTO TimeCheckPures (TimeCheckPureId, EmployeeCode, CheckDate, CheckTime, CheckType) VALUES
  (701, 1, '2027-04-05 00:00:00', '07:58:00', 1), (702, 1, '2027-04-05 00:00:00', '16:02:00', 2);
INSERT INTO UserPrivileges (UserCode, MenuCode) VALUES (1001, 15569), (1001, 15571), (1001, 15575);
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
INSERT INTO Holidays (Id, Name, FromDate, ToDate) VALUES (3, 'National Day', '2030-09-23 00:00:00', '2030-09-24 00:00:00');
INSERT INTO OverTimeSettings (Id, ChangeTrackHours) VALUES (1, 4);
INSERT INTO PenaltyTypes (Id, Name, AffectsPromotion) VALUES (1, 'Warning', 0), (2, 'One day deduction', 1), (3, 'Three days deduction', 1);
-- Promotion requests (type 6): Omar (1600), a technician of the Finance section at the Head Office branch (location 1),
-- goes to the manager, then the client's branch user 1699 (no employee), then HR (and the director past the position's budget).
INSERT INTO Positions (PositionCode, PositionName) VALUES (1600, 'Technician'), (1601, 'Supervisor');
INSERT INTO Employees (EmployeeCode, EmployeeName, UserCode, Email, SectionCode, PositionCode, LocationCode) VALUES
  (1600, 'Omar Hassan', 1600, 'omar@example.com', 10, 1600, 1),
  (1601, 'Laila Adel', 1601, 'laila@example.com', 10, 1601, 1);
INSERT INTO ClientBranches (Id, Name, ClientUserCode) VALUES (1, 'Client B - Head Office', 1699), (2, 'Client B - North', 1699);
INSERT INTO ClientBranchEmployees (EmployeeCode, BranchId) VALUES (1600, 1), (1601, 1);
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
-- Finger areas: finger-area employee requests (type 38) go to the Finance manager, then HR; two punch places,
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
-- Financial payment requests: type 28 of the Finance section goes to its manager, then HR; type 29, filed by HR,
-- goes to HR's signer, then the Finance manager. Ahmed and Mona belong to one foundation.
INSERT INTO WfEmpTracks (TrackCode, RequestTypeCode, EmployeeCode, SectionCode, StepNumber, SignerUserCode, IsOverloadBudget) VALUES
  (1500, 28, NULL, 10, 1, 1002, 0),
  (1501, 28, NULL, 10, 2, 1003, 0),
  (1502, 29, NULL, 20, 1, 1003, 0),
  (1503, 29, NULL, 20, 2, 1002, 0);
INSERT INTO Foundations (Id, Name) VALUES (1500, 'Al Noor Establishment');
INSERT INTO EmployeeFoundations (EmployeeCode, FoundationId) VALUES (1, 1500), (2, 1500);
-- Fingerprint (type 3), compensation for a day of rest (27, also its final signatures) and change of day off (35) requests:
-- the Finance section goes to its manager, then HR. Everyone rests on Friday and Saturday.
INSERT INTO WfEmpTracks (TrackCode, RequestTypeCode, EmployeeCode, SectionCode, StepNumber, SignerUserCode, IsOverloadBudget) VALUES
  (800, 3, NULL, 10, 1, 1002, 0),
  (801, 3, NULL, 10, 2, 1003, 0),
  (802, 27, NULL, 10, 1, 1002, 0),
  (803, 27, NULL, 10, 2, 1003, 0),
  (804, 35, NULL, 10, 1, 1002, 0),
  (805, 35, NULL, 10, 2, 1003, 0);
INSERT INTO AllowanceTypes (Id, Name, ForRestDay) VALUES (1, 'A day''s pay', 1), (2, 'A day off in lieu', 1), (3, 'Extra hours pay', 0);
