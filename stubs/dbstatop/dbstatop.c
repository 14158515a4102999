/* Stands in for dbstatop.dll, the native library (not in this code base) through which nsmcrmi
   (DbStatOp) keeps the CHECKS and FOLDERS rows of the database in step with the configuration files.
   It writes into the database at its default place, <home folder>/Db/rulestat.mdb (the SQLite file the
   OleDb stand-in opens; the home folder is where this library sits), through libsqlite3: an add or
   edit writes the row's name and parent for this computer, a delete removes the row; 1 is success.
   GetStatusMessage gives the name of a status from STATUS. Built by build.sh as libdbstatop.so in the
   home folder, which Mono loads for DllImport("dbstatop.dll"). */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

/* The few libsqlite3 calls used (libsqlite3-0 ships no header) */
typedef struct sqlite3 sqlite3;
typedef struct sqlite3_stmt sqlite3_stmt;
int sqlite3_open_v2(const char *file, sqlite3 **db, int flags, const char *vfs);
int sqlite3_close(sqlite3 *db);
int sqlite3_busy_timeout(sqlite3 *db, int ms);
int sqlite3_prepare_v2(sqlite3 *db, const char *sql, int bytes, sqlite3_stmt **stmt, const char **tail);
int sqlite3_bind_int64(sqlite3_stmt *stmt, int index, int64_t value);
int sqlite3_bind_text(sqlite3_stmt *stmt, int index, const char *text, int bytes, void (*destructor)(void *));
int sqlite3_step(sqlite3_stmt *stmt);
int64_t sqlite3_column_int64(sqlite3_stmt *stmt, int column);
const unsigned char *sqlite3_column_text(sqlite3_stmt *stmt, int column);
int sqlite3_finalize(sqlite3_stmt *stmt);
#define SQLITE_OPEN_READWRITE 2
#define SQLITE_ROW 100
#define SQLITE_DONE 101
#define SQLITE_TRANSIENT ((void (*)(void *))-1)

/* sNetCheckInfo (nsmcrmi NSMxmlInterfaces.cs), 544 bytes */
#pragma pack(push, 4)
typedef struct {
	int64_t iID;
	unsigned char vals[512]; /* name, ISO-8859-1, zero padded */
	int32_t iType;           /* 0 folder, 1 check */
	int32_t iType2;
	int64_t iParentID;
	int32_t dInstruction;    /* 1 add, 2 edit, 3 delete */
	int32_t dInstruction2;
} sNetCheckInfo;
#pragma pack(pop)

static sqlite3 *OpenDatabase(void)
{
	Dl_info info;
	char path[4096];
	sqlite3 *db = NULL;
	if (!dladdr((void *)OpenDatabase, &info) || !info.dli_fname)
		return NULL;
	snprintf(path, sizeof(path), "%s", info.dli_fname);
	char *slash = strrchr(path, '/');
	snprintf(slash ? slash + 1 : path, sizeof(path) - (slash ? slash + 1 - path : 0), "Db/rulestat.mdb");
	if (sqlite3_open_v2(path, &db, SQLITE_OPEN_READWRITE, NULL) != 0) {
		sqlite3_close(db);
		return NULL;
	}
	sqlite3_busy_timeout(db, 5000);
	return db;
}

/* Runs one statement with its integer and text arguments ("i" / "s"); returns the first column of
   the first row as text into out (when given), or "" when there is no row; -1 on error. */
static int Run(sqlite3 *db, const char *sql, const char *types, int64_t *ints, const char **texts, char *out, size_t size)
{
	sqlite3_stmt *stmt = NULL;
	int rc, i, ni = 0, ns = 0;
	if (sqlite3_prepare_v2(db, sql, -1, &stmt, NULL) != 0)
		return -1;
	for (i = 0; types[i]; i++)
		if (types[i] == 'i')
			sqlite3_bind_int64(stmt, i + 1, ints[ni++]);
		else
			sqlite3_bind_text(stmt, i + 1, texts[ns++], -1, SQLITE_TRANSIENT);
	rc = sqlite3_step(stmt);
	if (out) {
		const unsigned char *text = rc == SQLITE_ROW ? sqlite3_column_text(stmt, 0) : NULL;
		snprintf(out, size, "%s", text ? (const char *)text : "");
	}
	sqlite3_finalize(stmt);
	return (rc == SQLITE_ROW || rc == SQLITE_DONE) ? 0 : -1;
}

/* COMPUTERID of this computer (its host name, as Environment.MachineName gives it), added if new */
static int64_t ComputerId(sqlite3 *db)
{
	char host[256] = "", id[32];
	const char *texts[1] = { host };
	gethostname(host, sizeof(host) - 1);
	if (Run(db, "SELECT COMPUTERID FROM COMPUTERS WHERE NAME = ?", "s", NULL, texts, id, sizeof(id)) != 0)
		return -1;
	if (id[0] == '\0') {
		if (Run(db, "INSERT INTO COMPUTERS (NAME) VALUES (?)", "s", NULL, texts, NULL, 0) != 0 ||
		    Run(db, "SELECT COMPUTERID FROM COMPUTERS WHERE NAME = ?", "s", NULL, texts, id, sizeof(id)) != 0)
			return -1;
	}
	return id[0] ? (int64_t)strtoll(id, NULL, 10) : -1;
}

int Initialize(void *pv)
{
	return 1;
}

int Uninitialize(void)
{
	return 1;
}

int SaveCheckInfo(void *pv)
{
	static const char *upsert[2] = {
		"INSERT INTO FOLDERS (FOLDERID, FOLDERNAME, PARENTID, COMPUTERID) VALUES (?, ?, ?, ?) "
		"ON CONFLICT (FOLDERID, COMPUTERID) DO UPDATE SET FOLDERNAME = excluded.FOLDERNAME, PARENTID = excluded.PARENTID",
		"INSERT INTO CHECKS (CHECKID, CHECKNAME, PARENTID, COMPUTERID) VALUES (?, ?, ?, ?) "
		"ON CONFLICT (CHECKID, COMPUTERID) DO UPDATE SET CHECKNAME = excluded.CHECKNAME, PARENTID = excluded.PARENTID" };
	static const char *delete[2] = {
		"DELETE FROM FOLDERS WHERE FOLDERID = ? AND COMPUTERID = ?",
		"DELETE FROM CHECKS WHERE CHECKID = ? AND COMPUTERID = ?" };
	const sNetCheckInfo *info = (const sNetCheckInfo *)pv;
	char name[1025];
	const char *texts[1] = { name };
	size_t i, n = 0;
	int64_t computer, ints[3];
	int rc = -1, type = info->iType ? 1 : 0;
	sqlite3 *db = OpenDatabase();
	if (!db)
		return 0;
	for (i = 0; i < sizeof(info->vals) && info->vals[i]; i++) { /* ISO-8859-1 to UTF-8 */
		if (info->vals[i] < 0x80)
			name[n++] = info->vals[i];
		else {
			name[n++] = 0xC0 | (info->vals[i] >> 6);
			name[n++] = 0x80 | (info->vals[i] & 0x3F);
		}
	}
	name[n] = '\0';
	computer = ComputerId(db);
	if (computer >= 0) {
		if (info->dInstruction == 1 || info->dInstruction == 2) {
			ints[0] = info->iID; ints[1] = info->iParentID; ints[2] = computer;
			rc = Run(db, upsert[type], "isii", ints, texts, NULL, 0);
		} else if (info->dInstruction == 3) {
			ints[0] = info->iID; ints[1] = computer;
			rc = Run(db, delete[type], "ii", ints, NULL, NULL, 0);
		}
	}
	sqlite3_close(db);
	return rc == 0 ? 1 : 0;
}

int GetStatusMessage(int statId, char *text)
{
	int64_t id = statId;
	sqlite3 *db = OpenDatabase();
	int rc;
	text[0] = '\0';
	if (!db)
		return 0;
	rc = Run(db, "SELECT STATUSNAME FROM STATUS WHERE STATUSID = ?", "i", &id, NULL, text, 100);
	sqlite3_close(db);
	return rc == 0 && text[0] ? 1 : 0;
}
