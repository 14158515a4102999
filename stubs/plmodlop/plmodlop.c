/* Stands in for plmodlop.dll, the licence library (not in this code base) that nsmcrmi, the console,
   the licensing dialog and ImportExp ask about the licence key. It refuses every key: no key is
   valid (KEY_INVALID, nothing licensed: not an evaluation, 0 days, 0 computers, the professional
   edition) and every product counts as expired. Built by build.sh as libplmodlop.so in the home
   folder, which Mono loads for DllImport("plmodlop.dll"). */

int ProcessDataEx(const char *serial, int *eval, int *days, int *ips, int *edition)
{
	*eval = 0;
	*days = 0;
	*ips = 0;
	*edition = 0;
	return 0; /* KEY_INVALID */
}

int ProcessData(const char *serial, int *days)
{
	*days = 0;
	return 1; /* PRODUCT_EXPIRED */
}

int Initialize(const char *serial)
{
	return 0; /* RESULT_ERROR */
}

void Uninitialize(int handle)
{
}
