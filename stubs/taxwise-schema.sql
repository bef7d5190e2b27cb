-- Stand-in for the tax program's database: the tables and columns that
-- StatusWindow.GetNonAcceptedReturns reads, as a SQLite file served through
-- the SQLite ODBC driver. Loaded by taxwise-dsn.sh.
CREATE TABLE taxrtn (tin TEXT, agencyid TEXT, accepted TEXT);
CREATE TABLE rtnset (tin TEXT, iserased INTEGER);
CREATE TABLE person (ssn TEXT, firstname TEXT, lastname TEXT);
