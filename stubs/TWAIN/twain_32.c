/* Stand-in for the TWAIN data source manager (twain_32.dll, DSM_Entry), a Windows driver that is
   not on Linux. It answers TWRC_FAILURE to every call: no manager opens and no data source is
   there, so MessageProcessor takes its own no-source path. app.config maps twain_32.dll to it
   under Mono; ZenviNex.csproj builds it with the C compiler. */
short DSM_Entry(void *origin, void *dest, unsigned int dg, unsigned short dat, unsigned short msg,
                void *data)
{
    return 1; /* TWRC_FAILURE */
}
