#!/bin/bash
# Setup: writes the registry values nsmcrmi reads (Mono keeps HKLM in files under /etc/mono/registry):
# HKLM\SOFTWARE\NetworkServerMonitor\Config DataDir, LogDir, Debug and HKLM\SOFTWARE\NetworkServerMonitor Build.
# Usage: bash setup.sh [home folder]   (default: bin/ beside this script, where the build puts the program)
set -e
HOME_FOLDER=$(cd "${1:-$(dirname "$0")/bin}" && pwd)
mkdir -p "$HOME_FOLDER/Logs"
# Mono's C# shell now and then dies as it exits (its timer thread aborted): it is run again then.
cs() { for i in 1 2 3; do csharp "$@" && return 0; done; return 1; }
cs -e "
var k = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@\"SOFTWARE\\NetworkServerMonitor\\Config\");
k.SetValue(\"DataDir\", \"$HOME_FOLDER/Data\"); k.SetValue(\"LogDir\", \"$HOME_FOLDER/Logs\"); k.SetValue(\"Debug\", 1);
Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@\"SOFTWARE\\NetworkServerMonitor\").SetValue(\"Build\", \"1\");
"
echo "registry written: data $HOME_FOLDER/Data, logs $HOME_FOLDER/Logs"
# The database at its default place, <home>/Db/rulestat.mdb: a SQLite file (stubs/OleDb) made from
# Db/rulestat.sql; an existing one is kept.
DB="$HOME_FOLDER/Db/rulestat.mdb"
if [ ! -f "$DB" ]; then
  mkdir -p "$HOME_FOLDER/Db"
  cs -r:Mono.Data.Sqlite.dll -r:System.Data.dll -e "
System.IO.File.Delete(@\"$DB\"); var c = new Mono.Data.Sqlite.SqliteConnection(@\"Data Source=$DB\"); c.Open(); var cmd = c.CreateCommand();
cmd.CommandText = System.IO.File.ReadAllText(@\"$(cd "$(dirname "$0")" && pwd)/Db/rulestat.sql\"); cmd.ExecuteNonQuery(); c.Close();
" >/dev/null
  echo "database created: $DB"
fi
