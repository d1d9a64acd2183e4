/* Stand-in for the two serial readers, run behind a socat pseudo-terminal: one command a line ending
 * in CR, one answer line ending in CR. The tag in the field is re-read from a file on each command
 * (empty or missing: no tag); written blocks are kept while it runs.
 *
 *   serialreader lf FAMILY   the LF reader of the driver src/BTLF.cs, firmware family FAMILY
 *                            (btrw-hdx, btrw-rw, btrw-ti, PSK; any other: types 0 to 6).
 *                            Field: $RFID_FIELD/lf.txt, "TYPE NUMBER [PASSWORD]" (TYPE 0 to 8;
 *                            PASSWORD, 00000000 when missing, is checked for types 5 and 7).
 *   serialreader syravo      the Syravo HF reader of src/RFIDSyravoHF.cs.
 *                            Field: $RFID_FIELD/syravo.txt, "TYPE UID" (TYPE 03 ISO 15693,
 *                            04 ISO 14443-A Mifare; UID in hex, most significant byte first;
 *                            sent as the reader does: padded to 8 bytes, byte order reversed). */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

static struct { char tag[64]; int block; char hex[40]; } Blocks[1024];
static int BlockCount;

static char FieldType[16], FieldId[64], FieldPassword[32];

static int ReadField(const char *name)
{
	char path[512];
	const char *dir = getenv("RFID_FIELD");
	FILE *f;
	int n = 0;
	snprintf(path, sizeof path, "%s/%s", dir ? dir : ".", name);
	strcpy(FieldPassword, "00000000");
	f = fopen(path, "r");
	if (f) { n = fscanf(f, "%15s %63s %31s", FieldType, FieldId, FieldPassword); fclose(f); }
	return n >= 2;
}

/* The block's hex digits, SIZE bytes of zero when never written. */
static char *Block(const char *tag, int block, int size)
{
	int i;
	for (i = 0; i < BlockCount; i++)
		if (Blocks[i].block == block && strcmp(Blocks[i].tag, tag) == 0) return Blocks[i].hex;
	if (BlockCount == 1024) BlockCount = 0;
	snprintf(Blocks[BlockCount].tag, sizeof Blocks[0].tag, "%s", tag);
	Blocks[BlockCount].block = block;
	memset(Blocks[BlockCount].hex, '0', size * 2);
	Blocks[BlockCount].hex[size * 2] = 0;
	return Blocks[BlockCount++].hex;
}

static int IsHex(const char *s)
{
	return *s && strspn(s, "0123456789ABCDEFabcdef") == strlen(s);
}

static const char *Family;

static int FirmwareHasType(int type)
{
	const char *types = "0123456";
	if (strstr(Family, "btrw-hdx")) types = "024";
	else if (strstr(Family, "btrw-rw")) types = "1356";
	else if (strstr(Family, "btrw-ti")) types = "027";
	else if (strstr(Family, "PSK")) types = "08";
	return type >= 0 && type <= 9 && strchr(types, '0' + type) != NULL;
}

static void AnswerLF(char *line, char *answer)
{
	char cmd[8] = "", hex[80] = "", pw[32] = "";
	int type = -1, block = -1, size, n;
	char *data;

	n = sscanf(line, "%7s %d", cmd, &type);
	if (strcmp(cmd, "VER") == 0) { sprintf(answer, "%s V1.00", Family); return; }
	if (strcmp(cmd, "SEL") == 0) sscanf(line, "%*s %*d %31s", pw);
	else if (strcmp(cmd, "RD") == 0) sscanf(line, "%*s %*d %d %31s", &block, pw);
	else if (strcmp(cmd, "WR") == 0) sscanf(line, "%*s %*d %d %79s %31s", &block, hex, pw);
	else n = 0;
	if (n < 2 || !FirmwareHasType(type)) { strcpy(answer, "Error: 54"); return; }
	if (!ReadField("lf.txt") || atoi(FieldType) != type) { strcpy(answer, "- 1"); return; }
	if ((type == 5 || type == 7) && strcmp(pw, FieldPassword) != 0) { strcpy(answer, "- 2"); return; }
	if (strcmp(cmd, "SEL") == 0) { strcpy(answer, FieldId); return; }
	/* Types 0, 2 and 8 are read-only; type 4 blocks hold 16 bytes, the others 4. */
	if (type == 0 || type == 2 || type == 8 || block < 0) { strcpy(answer, "- 2"); return; }
	size = type == 4 ? 16 : 4;
	data = Block(FieldId, block, size);
	if (strcmp(cmd, "RD") == 0) { strcpy(answer, data); return; }
	if ((int)strlen(hex) != size * 2) { strcpy(answer, "- 3"); return; }
	if (!IsHex(hex)) { strcpy(answer, "Error: 21"); return; }
	strcpy(data, hex);
	strcpy(answer, "+");
}

/* The field's UID as the Syravo reader sends it: left-padded with zero bytes to 8 bytes, least
 * significant byte first. */
static void ReversedUid(char *uid)
{
	char padded[80];
	int len = strlen(FieldId), pad = len < 16 ? 16 - len : 0, i;
	memset(padded, '0', pad);
	strcpy(padded + pad, FieldId);
	len += pad;
	for (i = 0; i < len; i += 2) { uid[i] = padded[len - 2 - i]; uid[i + 1] = padded[len - 1 - i]; }
	uid[len] = 0;
}

static void AnswerSyravo(char *line, char *answer)
{
	char uid[80];
	unsigned int first, count, i;
	const char *type = line[0] == 'm' ? "04" : "03";
	int tag = ReadField("syravo.txt") && strcmp(FieldType, type) == 0;

	if (strcmp(line, "sv") == 0) { strcpy(answer, "HF-Reader V1.00"); return; }
	if (!tag) { strcpy(answer, "[ERR]:0001"); return; }
	ReversedUid(uid);
	if (strcmp(line, "id") == 0) { sprintf(answer, "[Typ]:03 [UID]:%s [DSF]:00 [TiF]:00", uid); return; }
	if (strcmp(line, "md") == 0) { sprintf(answer, "[Typ]:04 [UID]:%s", uid); return; }
	if (sscanf(line + 1, "%*[rw][%x,%x]", &first, &count) != 2 || count > 8) { strcpy(answer, "[ERR]:0002"); return; }
	if (line[1] == 'r')
	{
		answer[0] = 0;
		for (i = 0; i < count; i++)
			sprintf(answer + strlen(answer), "%s[B%02X]:%s", i ? " " : "", first + i, Block(FieldId, first + i, 4));
		return;
	}
	line = strchr(line, ']') + 1;
	if (strlen(line) != count * 8 || !IsHex(line)) { strcpy(answer, "[ERR]:0002"); return; }
	for (i = 0; i < count; i++) strncpy(Block(FieldId, first + i, 4), line + i * 8, 8);
	strcpy(answer, "[ERR]:0000");
}

int main(int argc, char **argv)
{
	char line[256], answer[512], c;
	int len = 0, lf = argc > 2 && strcmp(argv[1], "lf") == 0;

	if (argc < 2 || (!lf && strcmp(argv[1], "syravo") != 0))
	{
		fprintf(stderr, "usage: serialreader lf FAMILY | serialreader syravo\n");
		return 2;
	}
	Family = lf ? argv[2] : "";
	while (read(0, &c, 1) == 1)
	{
		if (c == '\n') continue;
		if (c != '\r') { if (len < (int)sizeof line - 1) line[len++] = c; continue; }
		line[len] = 0;
		len = 0;
		if (line[0] == 0) continue;
		if (lf) AnswerLF(line, answer); else AnswerSyravo(line, answer);
		printf("%s\r", answer);
		fflush(stdout);
	}
	return 0;
}
