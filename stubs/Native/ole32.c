/* Stand-in for ole32's CoRegisterMessageFilter under Mono: no COM message filter to install; reports success. */
int CoRegisterMessageFilter(void *filter, void **old)
{
    if (old)
    {
        *old = 0;
    }
    return 0;
}
