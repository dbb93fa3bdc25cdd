/*
 * Stand-in for the native prilavel SECS/GEM library, which on the equipment PC is a Windows DLL
 * from outside this project. Built with gcc into libprilavel.so, it has exactly the calls that
 * prilavel_api and prilavel_lib declare. It holds one equipment (eqid is 0 throughout): the FPPs,
 * recipes, reports, collection events and traces that GemSet*Info hands it are kept in memory as
 * deep copies for the life of the process, and the equipment's variables are read at the first
 * variable call from the text file named by PRILAVEL_VARS, one line a variable: class (EC, SV or
 * DV), ID and name.
 */
#include <stddef.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { int count; char **id_list; char **name_list; } TTEXT_DLIST;
typedef struct { int count; int *id_list; char **name_list; } TBIN_DLIST;
typedef struct { char *ppara; } TFPP_PARA;
typedef struct { char *ccode; int ppara_count; TFPP_PARA **ppara_list; } TFPP_CCODE;
typedef struct { char *ppid; char *name; char *mdln; char *softrev; int ccode_count; TFPP_CCODE **ccode_list; int flag; } TFPP_INFO;
typedef struct { unsigned int id; char *name; int count; unsigned int *ids; char **names; int flag; } ID_LINK;
typedef ID_LINK TCE_INFO;
typedef ID_LINK TRP_INFO;
typedef struct { char *rcpparnm; char *rcpparval; } TRCP_PARA;
typedef struct { char *rcpspec; char *name; char *rcpbody; int para_count; TRCP_PARA **para_list; int flag; } TRCP_INFO;
typedef struct { char *trid; char *name; char *dsper; int totsmp; int repgsz; int svid_count; int *svid_list; int flag; } TTRACE_INFO;

/* Every stored structure starts with its ID and its name, and has a flag (1 = deleted). */
typedef struct { char *id; char *name; } TEXT_HEAD;
typedef struct { unsigned int id; char *name; } BIN_HEAD;
typedef struct { void **item; int count; } TABLE;
typedef struct { char cls[4]; int id; char *name; } VAR;

static TABLE fpp_table, rcp_table, rp_table, ce_table, tr_table;
static VAR *vars;
static int var_count = -1;

static char *dup_str(const char *s)
{
    return s ? strdup(s) : NULL;
}

static void *dup_mem(const void *p, size_t size)
{
    void *q;
    if (p == NULL || size == 0) return NULL;
    q = malloc(size);
    memcpy(q, p, size);
    return q;
}

static char **dup_strs(char **list, int count)
{
    char **copy;
    int i;
    if (list == NULL || count <= 0) return NULL;
    copy = malloc(count * sizeof *copy);
    for (i = 0; i < count; i++) copy[i] = dup_str(list[i]);
    return copy;
}

static void free_strs(char **list, int count)
{
    int i;
    if (list == NULL) return;
    for (i = 0; i < count; i++) free(list[i]);
    free(list);
}

static int find_text(TABLE *t, const char *id)
{
    int i;
    for (i = 0; id && i < t->count; i++)
        if (strcmp(((TEXT_HEAD *)t->item[i])->id, id) == 0) return i;
    return -1;
}

static int find_bin(TABLE *t, unsigned int id)
{
    int i;
    for (i = 0; i < t->count; i++)
        if (((BIN_HEAD *)t->item[i])->id == id) return i;
    return -1;
}

/* Replaces entry n, or adds the item after the last when n is negative. */
static void store(TABLE *t, int n, void *item, void (*free_item)(void *))
{
    if (n >= 0) {
        free_item(t->item[n]);
        free(t->item[n]);
        t->item[n] = item;
        return;
    }
    t->item = realloc(t->item, (t->count + 1) * sizeof *t->item);
    t->item[t->count++] = item;
}

static int is_listed(void *item, size_t flag_at)
{
    return *(int *)((char *)item + flag_at) == 0;
}

static int text_list(TABLE *t, size_t flag_at, TTEXT_DLIST **out)
{
    TTEXT_DLIST *list = calloc(1, sizeof *list);
    int i;
    list->id_list = malloc((t->count + 1) * sizeof(char *));
    list->name_list = malloc((t->count + 1) * sizeof(char *));
    for (i = 0; i < t->count; i++) {
        TEXT_HEAD *head = t->item[i];
        if (!is_listed(head, flag_at)) continue;
        list->id_list[list->count] = dup_str(head->id);
        list->name_list[list->count++] = dup_str(head->name);
    }
    *out = list;
    return list->count;
}

static int bin_list(TABLE *t, size_t flag_at, TBIN_DLIST **out)
{
    TBIN_DLIST *list = calloc(1, sizeof *list);
    int i;
    list->id_list = malloc((t->count + 1) * sizeof(int));
    list->name_list = malloc((t->count + 1) * sizeof(char *));
    for (i = 0; i < t->count; i++) {
        BIN_HEAD *head = t->item[i];
        if (!is_listed(head, flag_at)) continue;
        list->id_list[list->count] = (int)head->id;
        list->name_list[list->count++] = dup_str(head->name);
    }
    *out = list;
    return list->count;
}

/* ---- FPP ---- */

static void copy_fpp(TFPP_INFO *dst, const TFPP_INFO *src)
{
    int i, j;
    *dst = *src;
    dst->ppid = dup_str(src->ppid);
    dst->name = dup_str(src->name);
    dst->mdln = dup_str(src->mdln);
    dst->softrev = dup_str(src->softrev);
    dst->ccode_list = dup_mem(src->ccode_list, src->ccode_count * sizeof(TFPP_CCODE *));
    for (i = 0; dst->ccode_list && i < src->ccode_count; i++) {
        TFPP_CCODE *code = dup_mem(src->ccode_list[i], sizeof(TFPP_CCODE));
        dst->ccode_list[i] = code;
        if (code == NULL) continue;
        code->ccode = dup_str(code->ccode);
        code->ppara_list = dup_mem(code->ppara_list, code->ppara_count * sizeof(TFPP_PARA *));
        for (j = 0; code->ppara_list && j < code->ppara_count; j++) {
            TFPP_PARA *para = dup_mem(code->ppara_list[j], sizeof(TFPP_PARA));
            code->ppara_list[j] = para;
            if (para) para->ppara = dup_str(para->ppara);
        }
    }
}

void PrilavelFreeTFPP_INFO(TFPP_INFO *info)
{
    int i, j;
    free(info->ppid);
    free(info->name);
    free(info->mdln);
    free(info->softrev);
    for (i = 0; info->ccode_list && i < info->ccode_count; i++) {
        TFPP_CCODE *code = info->ccode_list[i];
        if (code == NULL) continue;
        for (j = 0; code->ppara_list && j < code->ppara_count; j++) {
            if (code->ppara_list[j]) free(code->ppara_list[j]->ppara);
            free(code->ppara_list[j]);
        }
        free(code->ppara_list);
        free(code->ccode);
        free(code);
    }
    free(info->ccode_list);
    memset(info, 0, sizeof *info);
}

static void free_fpp(void *item) { PrilavelFreeTFPP_INFO(item); }

int PrilavelInitFppInfo(TFPP_INFO *info, const char *ppid, const char *mdln, const char *softrev, int ccode_count)
{
    memset(info, 0, sizeof *info);
    info->ppid = dup_str(ppid);
    info->mdln = dup_str(mdln);
    info->softrev = dup_str(softrev);
    if (ccode_count > 0) {
        info->ccode_count = ccode_count;
        info->ccode_list = calloc(ccode_count, sizeof(TFPP_CCODE *));
    }
    return 0;
}

/* Puts the ccode in the first free slot of the room given at init, with room for ppara_count
   parameters; returns the slot, or -1 when the room is full. */
int PrilavelPutFppCCode(TFPP_INFO *info, int format, int length, int size, const char *ccode, int ppara_count)
{
    int i;
    for (i = 0; i < info->ccode_count; i++) {
        TFPP_CCODE *code;
        if (info->ccode_list[i]) continue;
        code = calloc(1, sizeof *code);
        code->ccode = dup_str(ccode);
        if (ppara_count > 0) {
            code->ppara_count = ppara_count;
            code->ppara_list = calloc(ppara_count, sizeof(TFPP_PARA *));
        }
        info->ccode_list[i] = code;
        return i;
    }
    return -1;
}

int PrilavelPutFppPParaInfo(TFPP_INFO *info, int ccode_no, int format, int length, int size, const char *ppara)
{
    TFPP_CCODE *code;
    int j;
    if (ccode_no < 0 || ccode_no >= info->ccode_count || info->ccode_list[ccode_no] == NULL) return -1;
    code = info->ccode_list[ccode_no];
    for (j = 0; j < code->ppara_count; j++) {
        if (code->ppara_list[j]) continue;
        code->ppara_list[j] = calloc(1, sizeof(TFPP_PARA));
        code->ppara_list[j]->ppara = dup_str(ppara);
        return j;
    }
    return -1;
}

int GemGetFppList(int eqid, TTEXT_DLIST **list)
{
    return text_list(&fpp_table, offsetof(TFPP_INFO, flag), list);
}

int GemGetFppInfo(int eqid, const char *ppid, TFPP_INFO *info)
{
    int n = find_text(&fpp_table, ppid);
    memset(info, 0, sizeof *info);
    if (n < 0) return -1;
    copy_fpp(info, fpp_table.item[n]);
    return 0;
}

int GemSetFppInfo(int eqid, TFPP_INFO *info)
{
    TFPP_INFO *item;
    if (info->ppid == NULL) return -1;
    item = malloc(sizeof *item);
    copy_fpp(item, info);
    store(&fpp_table, find_text(&fpp_table, info->ppid), item, free_fpp);
    return 0;
}

/* ---- Recipe ---- */

static void copy_rcp(TRCP_INFO *dst, const TRCP_INFO *src)
{
    int i;
    *dst = *src;
    dst->rcpspec = dup_str(src->rcpspec);
    dst->name = dup_str(src->name);
    dst->rcpbody = dup_str(src->rcpbody);
    dst->para_list = dup_mem(src->para_list, src->para_count * sizeof(TRCP_PARA *));
    for (i = 0; dst->para_list && i < src->para_count; i++) {
        TRCP_PARA *para = dup_mem(src->para_list[i], sizeof(TRCP_PARA));
        dst->para_list[i] = para;
        if (para == NULL) continue;
        para->rcpparnm = dup_str(para->rcpparnm);
        para->rcpparval = dup_str(para->rcpparval);
    }
}

void PrilavelFreeTRCP_INFO(TRCP_INFO *info)
{
    int i;
    free(info->rcpspec);
    free(info->name);
    free(info->rcpbody);
    for (i = 0; info->para_list && i < info->para_count; i++) {
        if (info->para_list[i] == NULL) continue;
        free(info->para_list[i]->rcpparnm);
        free(info->para_list[i]->rcpparval);
        free(info->para_list[i]);
    }
    free(info->para_list);
    memset(info, 0, sizeof *info);
}

static void free_rcp(void *item) { PrilavelFreeTRCP_INFO(item); }

int PrilavelInitRcpInfo(TRCP_INFO *info, const char *rcpspec, const char *rcpbody, int para_count)
{
    memset(info, 0, sizeof *info);
    info->rcpspec = dup_str(rcpspec);
    info->rcpbody = dup_str(rcpbody);
    if (para_count > 0) {
        info->para_count = para_count;
        info->para_list = calloc(para_count, sizeof(TRCP_PARA *));
    }
    return 0;
}

int PrilavelPutRcpPara(TRCP_INFO *info, const char *rcpparnm, int format, int length, const char *rcpparval)
{
    int i;
    for (i = 0; i < info->para_count; i++) {
        if (info->para_list[i]) continue;
        info->para_list[i] = calloc(1, sizeof(TRCP_PARA));
        info->para_list[i]->rcpparnm = dup_str(rcpparnm);
        info->para_list[i]->rcpparval = dup_str(rcpparval);
        return i;
    }
    return -1;
}

int GemGetRcpList(int eqid, TTEXT_DLIST **list)
{
    return text_list(&rcp_table, offsetof(TRCP_INFO, flag), list);
}

int GemGetRcpInfo(int eqid, const char *rcpspec, TRCP_INFO *info)
{
    int n = find_text(&rcp_table, rcpspec);
    memset(info, 0, sizeof *info);
    if (n < 0) return -1;
    copy_rcp(info, rcp_table.item[n]);
    return 0;
}

int GemSetRcpInfo(int eqid, TRCP_INFO *info)
{
    TRCP_INFO *item;
    if (info->rcpspec == NULL) return -1;
    item = malloc(sizeof *item);
    copy_rcp(item, info);
    store(&rcp_table, find_text(&rcp_table, info->rcpspec), item, free_rcp);
    return 0;
}

/* ---- Report and collection event ---- */

/* A report { rpid, name, v_count, vid, vname, flag } and an event { ceid, name, rp_count, rpid,
   rpname, flag } have one layout: an ID, a name and the IDs and names that it links. */
static void copy_link(ID_LINK *dst, const ID_LINK *src)
{
    *dst = *src;
    dst->name = dup_str(src->name);
    dst->ids = dup_mem(src->ids, src->count * sizeof(unsigned int));
    dst->names = dup_strs(src->names, src->count);
}

static void free_link(void *item)
{
    ID_LINK *info = item;
    free(info->name);
    free(info->ids);
    free_strs(info->names, info->count);
    memset(info, 0, sizeof *info);
}

static int get_link(TABLE *t, unsigned int id, ID_LINK *info)
{
    int n = find_bin(t, id);
    memset(info, 0, sizeof *info);
    if (n < 0) return -1;
    copy_link(info, t->item[n]);
    return 0;
}

static int set_link(TABLE *t, ID_LINK *info)
{
    ID_LINK *item = malloc(sizeof *item);
    copy_link(item, info);
    store(t, find_bin(t, info->id), item, free_link);
    return 0;
}

/* Writes the linked IDs into id_list and returns their count; -1 for an unknown ID. */
static int all_ids(TABLE *t, int id, int *id_list)
{
    ID_LINK *info;
    int n = find_bin(t, (unsigned int)id);
    if (n < 0) return -1;
    info = t->item[n];
    if (info->count > 0) memcpy(id_list, info->ids, info->count * sizeof(int));
    return info->count;
}

void PrilavelFreeTRP_INFO(TRP_INFO *info) { free_link(info); }
void PrilavelFreeTCE_INFO(TCE_INFO *info) { free_link(info); }
int GemGetRpList(int eqid, TBIN_DLIST **list) { return bin_list(&rp_table, offsetof(ID_LINK, flag), list); }
int GemGetCeList(int eqid, TBIN_DLIST **list) { return bin_list(&ce_table, offsetof(ID_LINK, flag), list); }
int GemGetRpInfo(int eqid, unsigned int rpid, TRP_INFO *info) { return get_link(&rp_table, rpid, info); }
int GemGetCeInfo(int eqid, unsigned int ceid, TCE_INFO *info) { return get_link(&ce_table, ceid, info); }
int GemSetRpInfo(int eqid, TRP_INFO *info) { return set_link(&rp_table, info); }
int GemSetCeInfo(int eqid, TCE_INFO *info) { return set_link(&ce_table, info); }
int GemGetRpAllVid(int eqid, int rpid, int *vid_list) { return all_ids(&rp_table, rpid, vid_list); }
int GemGetCeAllRpid(int eqid, int ceid, int *rpid_list) { return all_ids(&ce_table, ceid, rpid_list); }

int GemGetRpName(int eqid, unsigned int rpid, char *name)
{
    ID_LINK *rp;
    int n = find_bin(&rp_table, rpid);
    if (n < 0) return -1;
    rp = rp_table.item[n];
    strcpy(name, rp->name ? rp->name : "");
    return (int)strlen(name);
}

/* ---- Trace ---- */

static void copy_tr(TTRACE_INFO *dst, const TTRACE_INFO *src)
{
    *dst = *src;
    dst->trid = dup_str(src->trid);
    dst->name = dup_str(src->name);
    dst->dsper = dup_str(src->dsper);
    dst->svid_list = dup_mem(src->svid_list, src->svid_count * sizeof(int));
}

void PrilavelFreeTTRACE_INFO(TTRACE_INFO *info)
{
    free(info->trid);
    free(info->name);
    free(info->dsper);
    free(info->svid_list);
    memset(info, 0, sizeof *info);
}

static void free_tr(void *item) { PrilavelFreeTTRACE_INFO(item); }

int GemGetTrList(int eqid, TTEXT_DLIST **list)
{
    return text_list(&tr_table, offsetof(TTRACE_INFO, flag), list);
}

int GemGetTrInfo(int eqid, const char *trid, TTRACE_INFO *info)
{
    int n = find_text(&tr_table, trid);
    memset(info, 0, sizeof *info);
    if (n < 0) return -1;
    copy_tr(info, tr_table.item[n]);
    return 0;
}

int GemSetTrInfo(int eqid, TTRACE_INFO *info)
{
    TTRACE_INFO *item;
    if (info->trid == NULL) return -1;
    item = malloc(sizeof *item);
    copy_tr(item, info);
    store(&tr_table, find_text(&tr_table, info->trid), item, free_tr);
    return 0;
}

/* ---- Variables ---- */

static void read_vars(void)
{
    const char *path = getenv("PRILAVEL_VARS");
    char line[512];
    FILE *f;
    if (var_count >= 0) return;
    var_count = 0;
    if (path == NULL || (f = fopen(path, "r")) == NULL) return;
    while (fgets(line, sizeof line, f)) {
        VAR v;
        int at = 0;
        line[strcspn(line, "\r\n")] = 0;
        if (sscanf(line, "%3s %d %n", v.cls, &v.id, &at) < 2 || at == 0) continue;
        v.name = strdup(line + at);
        vars = realloc(vars, (var_count + 1) * sizeof *vars);
        vars[var_count++] = v;
    }
    fclose(f);
}

static int var_list(const char *cls, TBIN_DLIST **out)
{
    TBIN_DLIST *list = calloc(1, sizeof *list);
    int i;
    read_vars();
    list->id_list = malloc((var_count + 1) * sizeof(int));
    list->name_list = malloc((var_count + 1) * sizeof(char *));
    for (i = 0; i < var_count; i++) {
        if (strcmp(vars[i].cls, cls) != 0) continue;
        list->id_list[list->count] = vars[i].id;
        list->name_list[list->count++] = dup_str(vars[i].name);
    }
    *out = list;
    return list->count;
}

/* Copies the name of the variable into name and returns its length; -1 when unknown. */
static int var_name(const char *cls, unsigned int vid, char *name)
{
    int i;
    read_vars();
    for (i = 0; i < var_count; i++) {
        if ((unsigned int)vars[i].id != vid || (cls && strcmp(vars[i].cls, cls) != 0)) continue;
        strcpy(name, vars[i].name);
        return (int)strlen(name);
    }
    return -1;
}

int GemGetEcList(int eqid, TBIN_DLIST **list) { return var_list("EC", list); }
int GemGetSvList(int eqid, TBIN_DLIST **list) { return var_list("SV", list); }
int GemGetDvList(int eqid, TBIN_DLIST **list) { return var_list("DV", list); }
int GemGetVName(int eqid, unsigned int vid, char *name) { return var_name(NULL, vid, name); }
int GemGetSvName(int eqid, unsigned int svid, char *name) { return var_name("SV", svid, name); }

/* ---- Lists and memory ---- */

void PrilavelFreeTTEXT_DLIST(TTEXT_DLIST *list)
{
    if (list == NULL) return;
    free_strs(list->id_list, list->count);
    free_strs(list->name_list, list->count);
    free(list);
}

void PrilavelFreeTBIN_DLIST(TBIN_DLIST *list)
{
    if (list == NULL) return;
    free(list->id_list);
    free_strs(list->name_list, list->count);
    free(list);
}

void PrilavelFreeMem(void *ptr)
{
    free(ptr);
}

/* Stands in for the equipment's buzzer: no sound. */
int PrilavelBeep(int count, int time)
{
    return 0;
}
