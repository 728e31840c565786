/* Stand-in of the phone app's native code that DllImport("__Internal") binds to. */
#include <stdio.h>

int init_count = 0;

void init_(void)
{
	init_count++;
	printf("native init_\n");
	fflush(stdout);
}
