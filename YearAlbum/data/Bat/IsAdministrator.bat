#!/bin/sh
# Stand-in for the Windows batch file: exit code 0 means "not an administrator"; root counts as one.
[ "$(id -u)" -ne 0 ]
