#!/usr/bin/env bash
# CAD image sync runs from the folder / without MONO_IOMAP, where its Windows paths stand as plain
# names: the folder 'd:\cadimgs' (the upload scan lowercases the path and cuts that text out of each
# name) and the links 'D:\CADImgs' and 'D:\CADImgs\' to it. The program makes its client id file
# 'C:\WINDOWS\CADImgSyncClients.dat' there itself.
set -e
mkdir -p '/d:\cadimgs'
for link in '/D:\CADImgs' '/D:\CADImgs\'; do
  [ -e "$link" ] || ln -s 'd:\cadimgs' "$link"
done
