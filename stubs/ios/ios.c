/*
 * Stand-in for the native iOS side that PInvokeWrapper calls through [DllImport("__Internal")].
 * No view is shown: it keeps the link of each view it creates, hands out that link's address as the
 * view's handle, as a native object's address would be, and prints one line for each call.
 * Built with gcc into lib__Internal.so beside the assemblies that load it.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>

#define MAX_VIEWS 256

static const char *names[] = { "CreateWebView", "PushView", "PopView", "ReleaseObject", "ShowAlert",
	"OpenStore", "CloseStore", "OpenMusic", "OpenMusicStore", "ShowLoadingScreen", "HideLoadingScreen",
	"PlayVideo", "PlayVideoFullscreen", "SendEmail", "GetUDID" };
static char *urls[MAX_VIEWS];	/* the link of each live view; its address is the handle */
static char reply[32];

/* The slot that holds this handle; handle 0 finds a free slot. */
static int find(long long handle)
{
	for (int i = 0; i < MAX_VIEWS; i++)
		if ((long long)(intptr_t)urls[i] == handle)
			return i;
	return -1;
}

static void print_args(int argc, const char **argv)
{
	for (int i = 0; i < argc; i++)
		printf(" %s", argv[i]);
}

/*
 * CreateWebView's arguments are x, y, width, height and url; the others start with the handle.
 * The line ends with what the call did to the view.
 */
const char *_SendMessage(int type, int argc, const char **argv)
{
	printf("ios: %s", type >= 0 && type < 15 ? names[type] : "unknown");
	print_args(argc, argv);
	reply[0] = '\0';
	long long handle = type > 0 && argc > 0 ? atoll(argv[0]) : 0;
	int slot = find(type == 0 ? 0 : handle);
	if (type == 0 && argc == 5 && slot >= 0) {
		urls[slot] = strdup(argv[4]);
		snprintf(reply, sizeof reply, "%lld", (long long)(intptr_t)urls[slot]);
		printf(" -> view %s", reply);
	} else if (type >= 1 && type <= 3 && (slot < 0 || urls[slot] == NULL)) {
		printf(" -> no view %lld", handle);
	} else if (type == 1 || type == 2) {
		printf(" -> view %lld %s: %s", handle, type == 1 ? "shown" : "hidden", urls[slot]);
	} else if (type == 3) {
		printf(" -> view %lld released", handle);
		free(urls[slot]);
		urls[slot] = NULL;
	}
	printf("\n");
	fflush(stdout);
	return reply;
}

void _QueryResultAt(const char *objName, const char *methodName, int type, int argc, const char **argv)
{
	printf("ios: QueryResultAt %s.%s %d", objName, methodName, type);
	print_args(argc, argv);
	printf("\n");
	fflush(stdout);
}
