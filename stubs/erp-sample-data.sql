-- Sample rows of the ERP's own tables, for tries and tests (the ERP itself is not part of this program).
-- Load it into a migrated database: see the README.
INSERT INTO UserPrivileges (UserCode, MenuCode) VALUES (1001, 197), (1002, 197), (1003, 197);
