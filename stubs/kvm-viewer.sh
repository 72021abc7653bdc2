#!/bin/sh
# Stand-in for the maker's KVM viewers (AMDKVMConnect.exe, AMDKVMViewer.exe), which can't be had:
# prints the name it was started under and its arguments, keeps the session open for a few
# seconds and exits, as a viewer does when its user closes it.
echo "$(basename "$0") $*"
sleep "${KVM_SESSION_SECONDS:-3}"
