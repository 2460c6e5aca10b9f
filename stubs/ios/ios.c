/*
 * Stand-in for the native iOS side that PInvokeWrapper calls through [DllImport("__Internal")].
 * No view is shown: it keeps the views it creates by handle and prints one line for each call.
 * Built with gcc into lib__Internal.so beside the assemblies that load it.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MAX_VIEWS 256

static const char *names[] = { "CreateWebView", "PushView", "PopView", "ReleaseObject", "ShowAlert",
	"OpenStore", "CloseStore", "OpenMusic", "OpenMusicStore", "ShowLoadingScreen", "HideLoadingScreen",
	"PlayVideo", "PlayVideoFullscreen", "SendEmail", "GetUDID" };
static char *urls[MAX_VIEWS];	/* the link of each live view, by handle */
static int next_handle = 1;
static char reply[32];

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
	int handle = type > 0 && argc > 0 ? atoi(argv[0]) : 0;
	int live = handle > 0 && handle < MAX_VIEWS && urls[handle] != NULL;
	if (type == 0 && argc == 5 && next_handle < MAX_VIEWS) {
		urls[next_handle] = strdup(argv[4]);
		snprintf(reply, sizeof reply, "%d", next_handle++);
		printf(" -> view %s", reply);
	} else if (type >= 1 && type <= 3 && !live) {
		printf(" -> no view %d", handle);
	} else if (type == 1 || type == 2) {
		printf(" -> view %d %s: %s", handle, type == 1 ? "shown" : "hidden", urls[handle]);
	} else if (type == 3) {
		printf(" -> view %d released", handle);
		free(urls[handle]);
		urls[handle] = NULL;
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
